/*
 * Chooses the special road segments of a boss encounter and switches game mode as tracks are
 * entered. The static state moves from None to Start when triggered, to Loop on the next
 * GetNextRoadDataName call, to End when the end is triggered, and back to None on the call after
 * that. The calls hand out "BossStart", then "BossLoop" repeatedly, then "BossEnd". OnStartGame
 * resets both static fields.
 */
using UnityEngine;

public class BossRoadController
{
    const  int BOSS_MAX_NUM_ONE_ROUND = 3;

    const string BOSS_START_ROADDATA_NAME = "BossStart";

    const string BOSS_LOOP_ROADDATA_NAME = "BossLoop";

    const string BOSS_END_ROADDATA_NAME = "BossEnd";

    const string MONSTER_ROADDATA_NAME = "MonsterRoad";

    /// <summary>
    /// Checked against BOSS_MAX_NUM_ONE_ROUND before a boss may start; OnStartGame sets it to 0.
    /// </summary>
    public static int m_dCurrentBossNumOneRound;
    static BOSS_ROAD_STATE m_dBossRoadState;


    public static void OnStartGame()
    {
        m_dCurrentBossNumOneRound = 0;
        m_dBossRoadState = BOSS_ROAD_STATE.None;
    }

    public static BOSS_ROAD_STATE BossRoadState
    {
        get
        { return m_dBossRoadState; }
    }
    /// <summary>
    /// 返回string.Empty,或者roadDataName
    /// </summary>
    /// <returns></returns>
    public static string GetNextRoadDataName()
    {
        // Empty means no boss road is due. The Start and End cases advance the state, so each of
        // those calls uses up one segment.
        switch (m_dBossRoadState)
        {
            case BOSS_ROAD_STATE.None:
                return string.Empty;
            case BOSS_ROAD_STATE.Start:
                m_dBossRoadState = BOSS_ROAD_STATE.Loop;
                return BOSS_START_ROADDATA_NAME;
            case BOSS_ROAD_STATE.Loop:
                return BOSS_LOOP_ROADDATA_NAME;
            case BOSS_ROAD_STATE.End:
                m_dBossRoadState = BOSS_ROAD_STATE.None;
                return BOSS_END_ROADDATA_NAME;
            default:
                return string.Empty;
        }
    }

    public static void OnGoToNextTrack(RoadDataStruct kRoadData)
    {
        //怪物特技
        if (!ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.MonsterMode) && kRoadData.name.Equals(MONSTER_ROADDATA_NAME))
        {
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.MonsterMode);
        }
        else if (ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.MonsterMode) && !kRoadData.name.Equals(MONSTER_ROADDATA_NAME))
        {
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.Running);
        }

        //BOSS 特技       
		if(!ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.BossMode) && kRoadData.name.Equals(BOSS_START_ROADDATA_NAME))
		{
			ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.BossMode);
		}
        if (ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.BossMode) &&
            !kRoadData.name.Equals(BOSS_START_ROADDATA_NAME) &&
            !kRoadData.name.Equals(BOSS_LOOP_ROADDATA_NAME) &&
            !kRoadData.name.Equals(BOSS_END_ROADDATA_NAME))
        {
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.Running);
        }
    }


    public static void TriggerGenerateBossStartRoad()
    {
        // Ignored while a boss sequence is under way, so repeated triggers do not restart it.
        if (m_dCurrentBossNumOneRound >= BOSS_MAX_NUM_ONE_ROUND || m_dBossRoadState != BOSS_ROAD_STATE.None)
            return;
 
        m_dBossRoadState = BOSS_ROAD_STATE.Start;

    }


    public static void TriggerGenerateBossEndRoad()
    {
        // Acts only in Loop, so an end trigger before "BossStart" has been handed out is ignored.
        if (m_dBossRoadState == BOSS_ROAD_STATE.Loop)
            m_dBossRoadState = BOSS_ROAD_STATE.End;
    }
}
