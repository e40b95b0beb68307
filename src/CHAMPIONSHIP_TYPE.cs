/// <summary>
/// League activity kinds (ChampionshipMgr.m_activityType): 1 is the contest (魔晶争霸赛), 2 the
/// collecting league (魔晶收集赛).
/// </summary>
public enum CHAMPIONSHIP_TYPE
{
    TYPE_COLLECT_MIJING = 2,
}
