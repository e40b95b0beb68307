/*
 * Spawns a MysteryBoxController from a Resources prefab under this object and exposes it through
 * CurrentBoxController. Awake loads the prefab once into a static shared by every generator, sets
 * this object's layer, adds the child, sets its box type, and copies the layer onto the whole
 * child hierarchy.
 */
using UnityEngine;

/// <summary>
/// 神秘宝箱生成器
/// </summary>
public class MysteryBoxGenerator : MonoBehaviour
{
    /// <summary>
    /// 生成宝箱的预设路径
    /// </summary>
    public const string PrefabPath = "Prefabs/Box/MysteryBox";

    /// <summary>
    /// 宝箱预设
    /// </summary>
    public static MysteryBoxController mGeneraterPrefab;

    /// <summary>
    /// 宝箱控制器
    /// </summary>
    private MysteryBoxController m_kBoxController;

    /// <summary>
    /// 宝箱类型
    /// </summary>
    [SerializeField]
    private BOX_TYPE m_kBoxType;

    /// <summary>
    /// 层级
    /// </summary>
    [SerializeField]
    private LAYER_TYPE m_kLayerType = LAYER_TYPE.ThreeDUI;

    /// <summary>
    /// 获取预设
    /// </summary>
    private void Awake()
    {
        // Because the cache is static, the Resources load runs only for the first generator to
        // wake.
        if(mGeneraterPrefab == null)
        {
            mGeneraterPrefab = Resources.Load<MysteryBoxController>(PrefabPath);
        }

        gameObject.layer = (int)m_kLayerType;

        m_kBoxController = NGUITools.AddChild(gameObject, mGeneraterPrefab.gameObject).GetComponent<MysteryBoxController>();

        m_kBoxController.setBoxType(m_kBoxType, false);

        // SetLayer applies this layer to the new child and its descendants, so the box renders on
        // the configured layer, ThreeDUI by default.
        NGUITools.SetLayer(m_kBoxController.gameObject, gameObject.layer);
    }

    /// <summary>
    /// MysteryBoxController
    /// </summary>
    public MysteryBoxController CurrentBoxController
    {
        get
        {
            return m_kBoxController;
        }
    }
}
