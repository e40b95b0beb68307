using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The boss and monster modes of a run, in the game started as the host starts it, on a bare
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
    public void TheBossThatKilledThePlayerWaitsUnhurtForTheReviveAndIsBeatenByTaps()
    {
        GameController kGame = RunContentTests.StartRun();
        ShippedRoadData("BossStart", "BossLoop", "BossEnd");
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode), 4000);
        BossMode kBossMode = (BossMode)kGame.GetGameModeByModeType(GAME_MODE_TYPE.BossMode);
        BossAI kBoss = kBossMode.Boss;

        // The boss's bullets kill the character; while it lies dead, the revive page shown as long
        // as an attack pet's skill takes to come again, the pets' bullets don't hurt the boss.
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Death), 4000);
        Assert.Equal(DEATH_TYPE.DieByBossHit, DeathMode.mDeathType);
        int iLife = kBoss.Life;
        GameStart.Frames(Mathf.CeilToInt(ConfigData.Instance.PetConfigDic[70001].SkillCD * 30) + 30);
        Assert.True(UIManager.IsPageActive(UIPage.ReviveUI));
        ReviveUI.ReviveSuccess();
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode), 100);
        Assert.Same(kBoss, kBossMode.Boss);
        Assert.Equal(iLife, kBoss.Life);

        for (int i = 0; i < 100 && kBoss.Life > 0; i++)
        {
            kGame.HandleSwipe(SwipeDir.Click, Vector3.zero);
        }
        Assert.False(kBoss.gameObject.activeSelf);
        Assert.Equal(BOSS_ROAD_STATE.End, BossRoadController.BossRoadState);
        RunContentTests.EndRun();
    }

    [Fact]
    public void ABossBeatenPastTheNextBossDistanceIsFollowedByTheNextBoss()
    {
        GameController kGame = RunContentTests.StartRun();
        ShippedRoadData("BossStart", "BossLoop", "BossEnd");
        // Bosses nearer each other than the road laid ahead: the first boss's road is laid past the
        // second boss's distance before the first is beaten.
        float dDistance = RoadPackage.DISTANCE_2_END_BOSS;
        RoadPackage.DISTANCE_2_END_BOSS = RoadController.GENERATE_AHEAD_DISTANCE / 2;
        try
        {
            GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode), 1000);
            BossAI kBoss = ((BossMode)kGame.GetGameModeByModeType(GAME_MODE_TYPE.BossMode)).Boss;
            for (int i = 0; i < 100 && kBoss.Life > 0; i++)
            {
                kGame.HandleSwipe(SwipeDir.Click, Vector3.zero);
            }

            GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running), 600);
            Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
            GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode), 600);
            Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode));
            Assert.Equal(2, BossRoadController.m_dCurrentBossNumOneRound);
            Assert.True(((BossMode)kGame.GetGameModeByModeType(GAME_MODE_TYPE.BossMode)).Boss.gameObject.activeSelf);
            RunContentTests.EndRun();
        }
        finally
        {
            RoadPackage.DISTANCE_2_END_BOSS = dDistance;
        }
    }

    [Fact]
    public void TheMonsterRoadTurnsMonsterModeOnWithAMonsterFromThePoolWhoseBulletsCanKillAndOff()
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

        // Its attack's clip fires its bullets at the player staying behind it, each worth its ATK,
        // until the player dies by them.
        PlayerController kPlayer = PlayerController.Instance;
        GameStart.RunUntil(() => kPlayer.CurLife < kPlayer.MaxLife, 300);
        Assert.Equal(kPlayer.MaxLife - (int)kMonster.Config.ATK, kPlayer.CurLife);
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Death), 300);
        Assert.Equal(DEATH_TYPE.DieByBossHit, DeathMode.mDeathType);

        // Revived, the player runs on out of MonsterMode; again where the next road piece drawn is
        // a MonsterRoad too, whose monster kills it once more.
        for (int i = 0; i < 3 && !kGame.IsCurrentModeType(GAME_MODE_TYPE.Running); i++)
        {
            ReviveUI.ReviveSuccess();
            GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running) || kGame.IsCurrentModeType(GAME_MODE_TYPE.Death), 900);
        }
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        RunContentTests.EndRun();
    }
}
