/*
 * Drives the startup loading screen. It collects every PreLoadBase on this object and its children
 * and runs their LoadData coroutines one after another. Meanwhile it fills the progress bar and
 * rotates random tips, and at the end it starts loading the Game scene asynchronously.
 * DontDestroyOnLoad keeps this object alive through the scene change.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

public class PreLoadData : MonoBehaviour
{
    [SerializeField]
    float m_dChangeTipsNeedTime = 2;

    [SerializeField]
    UISlider mProgressBar;

    [SerializeField]
    GameObject LoadUIRoot;                      // loading界面根节点

    PreLoadBase[] m_arrPreLoaders;

    string[] ARR_TIPS = new string[]{ "Tips:每隔一段时间就能够打开一次免费宝箱获得丰厚奖励！", "Tips:点击角色模型即可打开角色界面",
                                            "Tips:每日任务每天0点刷新", "Tips:当前场景建筑升级满可解锁下一场景！"
                                            , "Tips:建筑等级越高，分数加成越高！", "Tips:角色的道具技能等级越高，持续时间越长"};             // 加载时候将会显示的小提示

    [SerializeField]
    UILabel mTipsLabel;                     // tips的显示

    public UILabel m_kProgressingTips;          // 正在加载的小提示.

    float m_dAddiveTipsTime;                    // tips时间累加

    PreLoadBase m_kCurrentPreLoadBase;

    public static float m_iGameStartTime;

    void Awake()
    {
        Application.targetFrameRate = 60;
        LoadUIRoot.SetActive(true);
        Debug.logger.logEnabled = SkyNet.isDebugMode;
        NGUITools.SetActive(m_kProgressingTips.gameObject, SkyNet.isDebugMode);

        // GetComponentsInChildren returns components in hierarchy order, which fixes the load
        // order. Inactive children are not included.
        m_arrPreLoaders = this.GetComponentsInChildren<PreLoadBase>();
        DontDestroyOnLoad(this.gameObject);
        Time.timeScale = 1;
    }


    void Update()
    {
        m_dAddiveTipsTime += Time.deltaTime;
        if (m_dAddiveTipsTime >= m_dChangeTipsNeedTime)
        {
            m_dAddiveTipsTime = 0;
            // Every m_dChangeTipsNeedTime seconds (2 by default) a random tip is shown, and the
            // same tip may come up twice in a row. Random.Range with ints excludes the upper
            // bound, so the index stays in range.
            mTipsLabel.text = ARR_TIPS[Random.Range(0, ARR_TIPS.Length)];
        }

        if (m_kCurrentPreLoadBase != null && SkyNet.isDebugMode)
        {
            m_kProgressingTips.text = m_kCurrentPreLoadBase.m_strProgressingTips;
        }
    }

    IEnumerator Start()
    {


        InitBugly();

        int count = m_arrPreLoaders.Length;
        float dTotalProgress = 0;

        // 开始加载时间.
        m_iGameStartTime = Time.time;

        for (int i = 0; i < count; i++)
        {
            m_kCurrentPreLoadBase = m_arrPreLoaders[i];
            // Yielding the enumerator makes Start wait for this loader's coroutine to end before
            // the next loader begins.
            yield return m_arrPreLoaders[i].LoadData();

            if (mProgressBar != null)
            {
                dTotalProgress += m_arrPreLoaders[i].Progress;
            }

            // The bar is the sum of finished progress divided by the loader count, e.g. 2 of 4
            // done gives 0.5. It is written only when mProgressBar is assigned.
            if (mProgressBar != null)
                mProgressBar.value = (float)dTotalProgress / (float)m_arrPreLoaders.Length;
        }

        if (SkyNet.isDebugMode)
        {
            m_kProgressingTips.text = "正在加载场景...";
        }
        DebugController.LogError(DebugType.Profile, "Loading预加载资源时间：" + (Time.time - m_iGameStartTime), this);

        // The scene load is started without waiting for it, and this object stays alive into the
        // new scene.
        SceneManager.LoadSceneAsync("Game");
    }

	public static string bugly_app_id = "YOUR_BUGLY_APP_ID";

    private static void InitBugly()
    {

        // 配置Bugly调试模式（true或者false）
        BuglyAgent.ConfigDebugMode(SkyNet.isDebugMode);
        // 配置并启动Bugly
        BuglyAgent.InitWithAppId(bugly_app_id);

        // 开启异常上报捕获功能
        BuglyAgent.EnableExceptionHandler();


        Debug.Log("Init the bugly sdk");
        BuglyAgent.PrintLog(LogSeverity.LogInfo, "Init the bugly sdk");
        
    }
}
