/*
 * Keeps the sky box singleton's renderers and placement in line with the game state. OnStartGame
 * enables the one renderer whose index matches the current theme in the theme list. Update then
 * follows the camera while a game runs, and OnEndGame restores the position and rotation saved in
 * Awake. For the "Christmas" theme, the xuehua_pao_EF effect is created at start and recycled at
 * end.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkyBoxManager : SingletonOnAwake<SkyBoxManager> {
    [SerializeField]
    private List<Renderer> m_arrSkyBoxs;

    PlayerController mPlayerController;
    CameraController mCameraController;



    Vector3 m_vctStartScenePos;
    Quaternion m_kStartSceneRotation;

    public override void Awake()
    {
        base.Awake();

        // Saved before any game moves the object, so OnEndGame can put it back.
        m_vctStartScenePos = mCacheTransform.position;

        m_kStartSceneRotation = mCacheTransform.rotation;
    }

    void Start()
    {
        mPlayerController = PlayerController.Instance;
        mCameraController = CameraController.Instance;
    }

    public void OnStartGame()
    {
        int iIndex = THEME_LIST.m_staticThemeList.IndexOf(ThemeManager.m_kCurrentTheme);
        if (iIndex >= 0)
        {
            for (int i = 0; i < m_arrSkyBoxs.Count; ++i)
            {
                m_arrSkyBoxs[i].enabled = false;
            }
            // m_arrSkyBoxs must be in the same order as the theme list. An index past its end
            // throws.
            m_arrSkyBoxs[iIndex].enabled = true;
        }

		if (ThemeManager.m_kCurrentTheme.Equals ("Christmas")) {
			EffectControl.Instance.CreateEffect(eEffectType.xuehua_pao_EF, this.transform, 0);
		}
    }

    void Update()
    {
        if (GameController.Instance.HasStartedGame)
        {
            UpdateSkyBoxWithCamera();
        }
    }

    /// <summary>
    /// 重玩 第二次上车的时候 skybox飞到太远置顶点,会看到 改位置的背景
    /// 重定向天空盒
    /// </summary>
	public void UpdateSkyBoxWithCamera() {
		float dCameraHeightRatio;
		Vector3 kCameraPos = mCameraController.CacheTransform.position;
		// Height is scaled against 10.5 and Lerp clamps its input. So camera y 0 gives sky box y
		// 11, y 5.25 gives 13.5, and y 10.5 or more gives 16. The sky box sits at x 7.2, 84.3
		// below the camera's z, turned 180 degrees.
		dCameraHeightRatio = kCameraPos.y / 10.5f;
		mCacheTransform.position = new Vector3(7.2f, Mathf.Lerp(11f, 16f, dCameraHeightRatio), mCameraController.CacheTransform.position.z - 84.3f);
		mCacheTransform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
	}

    public void OnEndGame()
    {
        mCacheTransform.position = m_vctStartScenePos;
        mCacheTransform.rotation = m_kStartSceneRotation;

		// Recycled whatever the current theme is.
		EffectControl.Instance.RecycleEffect(eEffectType.xuehua_pao_EF);
	}
}
