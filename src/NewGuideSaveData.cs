/// <summary>
/// Save flags recording which tutorial steps have run, plus a count of finished games and a
/// pet-generation stamp. The static properties read the instance from GDM.getSaveAbleData, and
/// AddEndGameCount increments the count and then saves. IsInNewGuild stays true until the operate,
/// box, build-house and build-altar steps are all done; the new-player-task step is not part of
/// that check. When GlobalConfig.bIsSkipTutorial is set, loading marks all five steps done.
/// </summary>
[System.Serializable]
public class NewGuideSaveData : SaveAble
{
    public bool m_bExcutedOperateGuide = false;
    public bool m_bExcutedBuildHouseGuide = false;
    public bool m_bExcuteBuildAltarGuide = false;
    public bool m_bExcutedBoxGuide = false;
    public bool m_bExcuteNewPlayerTaskGuide = false;
    public int m_iEndGameCount = 0;
    /// <summary>
    /// 0 means no pet generated yet; ShouldShowEggAtMainPage depends on that.
    /// </summary>
    public long m_iGeneratePetTimeStamp = 0;


    /*********************************
	 * OnLoadFinish 游戏加载完成
	 * ***********************/
    public override void OnLoadFinish()
    {
        base.OnLoadFinish();

        if (GlobalConfig.bIsSkipTutorial)
        {
            // The chained assignment sets all five step flags to true in one statement.
            m_bExcuteBuildAltarGuide = m_bExcutedOperateGuide = m_bExcutedBuildHouseGuide = m_bExcutedBoxGuide = m_bExcuteNewPlayerTaskGuide = true;
        }


    }
    public static bool IsNewGame
    {
        get
        {
            return !GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide;
        }
    }
    public static bool HasExcutedBoxGuide
    {
        get
        {
            return GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedBoxGuide;
        }
    }
    public static bool HasExcutedBuildHouseGuide
    {
        get
        {
            return GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedBuildHouseGuide;
        }
    }
    public static bool HasExcutedBuildAltarGuide
    {
        get
        {
            return GDM.getSaveAbleData<NewGuideSaveData>().m_bExcuteBuildAltarGuide;
        }
    }
    /// <summary>
    /// 是否是在新手引导过程中
    /// </summary>
    public static bool IsInNewGuild
    {
        // 第一次进入游戏 || 还没开礼物信封 || 还没建小屋 || 还没建祭坛
        get
        {
            return IsNewGame || !HasExcutedBoxGuide || !HasExcutedBuildHouseGuide || !HasExcutedBuildAltarGuide;
        }
    }
    public static bool HasExcuteNewPlayerTaskGuide
    {
        get
        {
            return GDM.getSaveAbleData<NewGuideSaveData>().m_bExcuteNewPlayerTaskGuide;
        }
    }
    /// <summary>
    /// 结束一局游戏记录
    /// </summary>
    public static void AddEndGameCount()
    {
        // Increments the count, then saves only the NewGuideSaveData slot.
        GDM.getSaveAbleData<NewGuideSaveData>().m_iEndGameCount++;

        GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
    }
    /// <summary>
    /// 主页是否显示孵化蛋图标
    /// </summary>
    public static bool ShouldShowEggAtMainPage
    {
        get
        {
            // With count 2 and stamp 0 the egg shows. A non-zero stamp hides it whatever the count
            // is, and a count of 0 or 1 hides it too.
            NewGuideSaveData data = GDM.getSaveAbleData<NewGuideSaveData>();
            // 第二局游戏弹小恐龙 && 还未孵化
            if (data.m_iEndGameCount >= 2 && data.m_iGeneratePetTimeStamp == 0)
            {
                return true;
            }
            return false;
        }
    }
}
