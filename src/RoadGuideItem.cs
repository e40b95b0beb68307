using System;

/// <summary>
/// A step of the new player's operate guide, on the guide road (Road_Base_Type.GuideRoad): when the
/// character reaches it the run stands still (RunningMode) until the player swipes the way it asks.
/// The road data gives the step's Cfg_GuideConfig id (m_iDatas) and its SwipeDir (m_strDatas).
/// </summary>
public class RoadGuideItem : IRoadObject
{
    public int m_iGuideId;
    public SwipeDir m_kSwipeDir;

    public override TriggerBaseStruct GetStringData()
    {
        TriggerBaseStruct ss = new TriggerBaseStruct();
        ss.m_iDatas = new int[] { m_iGuideId };
        ss.m_strDatas = new string[] { m_kSwipeDir.ToString() };
        return ss;
    }

    public override void SetStringData(TriggerBaseStruct data)
    {
        m_iGuideId = data.m_iDatas[0];
        m_kSwipeDir = (SwipeDir)Enum.Parse(typeof(SwipeDir), data.m_strDatas[0]);
    }
}
