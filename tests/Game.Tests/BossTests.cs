using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The boss and monster modes of a run (#20), in the game started as the host starts it, on a bare
/// road with the shipped boss and monster road data.
/// </summary>
public class BossTests
{
    static void ShippedRoadData(params string[] arrNames)
    {
        foreach (string strName in arrNames)
        {
            RoadPreLoader.Instance.AddRoadData(Resources.Load<RoadData>("Prefabs/RoadRoot/RoadData/" + strName));
        }
    }

    [Fact]
    public void ABossComesAtItsDistanceIsBeatenByTapsAndTheRunGoesOnAfterItsEnd()
    {
        GameController kGame = RunContentTests.StartRun();
        ShippedRoadData("BossStart", "BossLoop", "BossEnd");
        float dStartZ = PlayerController.Instance.mTranSelf.position.z;

        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode), 4000);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode));
        // The road before it was laid up to the boss's distance ahead of the player.
        Assert.True(dStartZ - PlayerController.Instance.mTranSelf.position.z > RoadPackage.DISTANCE_2_END_BOSS - RoadController.GENERATE_AHEAD_DISTANCE);
        BossAI kBoss = ((BossMode)kGame.GetGameModeByModeType(GAME_MODE_TYPE.BossMode)).Boss;
        Cfg_MonsterConfig kConfig = ConfigData.Instance.MonsterConfigList.First(c => c.Type == MonsterType.Boss);
        Assert.Equal(Mathf.RoundToInt(kConfig.LifeBaseRate * BossMode.BOSS_BASE_LIFE), kBoss.Life);

        // Each touch of the screen is a tap at the boss, for the character's attack.
        int iAttack = CharacterUtil.GetCurrentAttack(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, 1);
        int iLife = kBoss.Life;
        kGame.HandleSwipe(SwipeDir.Click, Vector3.zero);
        Assert.Equal(iLife - iAttack, kBoss.Life);
        for (int i = 0; i < 100 && kBoss.Life > 0; i++)
        {
            kGame.HandleSwipe(SwipeDir.Click, Vector3.zero);
        }
        Assert.False(kBoss.gameObject.activeSelf);
        Assert.Equal(BOSS_ROAD_STATE.End, BossRoadController.BossRoadState);

        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running), 1200);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        Assert.Equal("NormalRoad", RoadController.Instance.CurrentPlayerStayTrack.strRoadDataName);
        Assert.Null(((BossMode)kGame.GetGameModeByModeType(GAME_MODE_TYPE.BossMode)).Boss);
        float dZ = PlayerController.Instance.mTranSelf.position.z;
        GameStart.RunUntil(() => false, 10);
        Assert.True(PlayerController.Instance.mTranSelf.position.z < dZ);
        RunContentTests.EndRun();
    }

    [Fact]
    public void TheMonsterRoadTurnsMonsterModeOnWithAMonsterFromThePoolAndOff()
    {
        GameController kGame = RunContentTests.StartRun();
        ShippedRoadData("MonsterRoad");

        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.MonsterMode), 3000);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.MonsterMode));
        Assert.Equal("MonsterRoad", RoadController.Instance.CurrentPlayerStayTrack.strRoadDataName);
        MonsterModelController kMonster = RoadController.Instance.CurrentPlayerStayTrack.GetComponentInChildren<RoadMonsterItem>().Monster;
        Assert.Equal(1, kMonster.Config.Id);
        // Woken by the player coming near, it keeps ahead of the player.
        GameStart.RunUntil(() => kMonster.GetComponent<BaseMonsterAIController>().State != MONSTER_STATE.IDLE, 300);
        Assert.True(kMonster.transform.position.z < PlayerController.Instance.mTranSelf.position.z);

        GameStart.RunUntil(() => !kGame.IsCurrentModeType(GAME_MODE_TYPE.MonsterMode), 900);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        RunContentTests.EndRun();
    }
}
