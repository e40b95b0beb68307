/*
 * Controls the start scene's look as a whole. It gathers the materials of the scene's renderers,
 * greys or restores them through the shader's _GrayValue, and fades them back to colour over time.
 * It also forwards per-building level poses and upgrade sequences to its StartSceneBuildController
 * entries. Awake must run first, since every material operation uses the list it builds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartSceneController : MonoBehaviour
{
    private List<Material> m_arrMaterials;
    [SerializeField]
    private StartSceneBuildController[] m_arrSceneBuilds;
    public Material m_targetMaterial;

    void Awake()
    {
        m_arrMaterials = new List<Material>();
        Renderer[] arrChilds = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < arrChilds.Length; i++)
        {
            // Renderers under an EffectGenerator are skipped, so greying never alters effects.
            // sharedMaterials are the material assets themselves, so changes reach every renderer
            // using them, and a material used by several renderers is listed several times.
            if (null == NGUITools.FindInParents<EffectGenerator>(arrChilds[i].transform))
            {
                m_arrMaterials.AddRange(arrChilds[i].sharedMaterials);
            }
        }
    }

    /// <summary>
    /// 设置场景是否为灰色
    /// </summary>
    /// <param name="bGray">If set to <c>true</c> b gray.</param>
    public void SetGrayState(bool bGray)
    {
        for (int i = 0; i < m_arrMaterials.Count; i++)
        {
            // _GrayValue 0 is fully grey and 1 is full colour; building effects are hidden while
            // the scene is grey.
            m_arrMaterials[i].SetFloat("_GrayValue", bGray ? 0 : 1);
        }

        for (int i = 0; i < m_arrSceneBuilds.Length; i++)
        {
            m_arrSceneBuilds[i].SetEffectShowState(!bGray);
        }
    }

    public void SetLightStateWithTime(float duration)
    {
        StartCoroutine(StartLightenScene(duration));
    }

    IEnumerator StartLightenScene(float duration)
    {
        // After a 1 s delay the value ramps linearly with elapsed time. With duration 2, at 0.5 s
        // every material gets 0.25. The last pass can overshoot 1 slightly, and the loop below
        // resets it to exactly 1.
        yield return new WaitForSeconds(1.0f);
        float startTime = Time.time;
        float passTime = 0.0f;
        while (passTime <= duration)
        {
            passTime = Time.time - startTime;
            for (int i = 0; i < m_arrMaterials.Count; i++)
            {
                m_arrMaterials[i].SetFloat("_GrayValue", passTime / duration);
            }
            yield return null;
        }
        for (int i = 0; i < m_arrMaterials.Count; i++)
        {
            m_arrMaterials[i].SetFloat("_GrayValue", 1.0f);
        }

        for (int i = 0; i < m_arrSceneBuilds.Length; i++)
        {
            m_arrSceneBuilds[i].SetEffectShowState(true);
            // Once coloured, each building shows its effects and its level-0 pose.
            m_arrSceneBuilds[i].SetLevelUpAnimationState(0);
        }
    }

    /// <summary>
    /// 设置升级动画的状态
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="level">Level.</param>
    public void SetLevelUpAnimationState(int index, int level)
    {
        // index is a zero-based position in m_arrSceneBuilds and must be in range.
        m_arrSceneBuilds[index].SetLevelUpAnimationState(level);
    }

    /// <summary>
    /// 播放升级动画
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="level">Level.</param>
    public void PlayLevelUpAnimation(int index, int level)
    {
        m_arrSceneBuilds[index].PlayLevelUpAnimation(level);
    }

    [ContextMenu("同步材质球预设")]
    private void Assets_SysMaterial()
    {
        // Editor helper: the true argument includes inactive children. Every skinned renderer gets
        // the single target material, whose shader is looked up by name.
        SkinnedMeshRenderer[] allRenderer = transform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        m_targetMaterial.shader = Shader.Find("MHRun/SceneBuilder/StartSceneShader");
        foreach (SkinnedMeshRenderer render in allRenderer)
        {
            render.sharedMaterial = m_targetMaterial;
        }
    }
}
