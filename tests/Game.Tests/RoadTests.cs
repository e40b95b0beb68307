using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The road of a run over engine frames: pieces laid ahead and taken back behind, a magnet prop's
/// time on the character's coin trigger, and the boss mode of the boss road.
/// </summary>
public class RoadTests
{
    const float PIECE_LENGTH = 40f;

    static bool s_bSceneBuilt;

    /// <summary>
    /// The run's scene objects (as RunTests builds them), the road's loader with a normal road data
    /// (one straight piece) and the boss road data, and the character's coin trigger.
    /// </summary>
    static void BuildScene()
    {
        if (s_bSceneBuilt)
        {
            return;
        }
        s_bSceneBuilt = true;
        // The start first, as the other run tests have it: a scene built before the start would
        // get a second set of loaders from it.
        GameStart.Run();
        RunScene.Build();

        // The prefabs as the art has them: a straight piece toward -z, where the run goes (the
        // coin's trigger is in prefabs.txt).
        Resources.Load<TrackpieceDefinedData>(RoadPackage.EMPTY_ROAD).mLocalPaths = new[] { Vector3.zero, new Vector3(0, 0, -PIECE_LENGTH) };
        // Copies an earlier test's scene pooled before the piece had its path get it too.
        foreach (TrackpieceDefinedData kPooled in PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData).GetComponentsInChildren<TrackpieceDefinedData>(true))
        {
            kPooled.mLocalPaths = new[] { Vector3.zero, new Vector3(0, 0, -PIECE_LENGTH) };
        }

        // One road loader, as in the game: its pools are the ones the road's items go back to; and
        // the loaders of the boss's model, bullets and attack pets.
        if (RoadPreLoader.Instance == null)
        {
            RoadPreLoader kLoader = new GameObject("RoadPreLoader").AddComponent<RoadPreLoader>();
            kLoader.StartCoroutine(kLoader.LoadData());
            Engine.Frame();
        }
        if (MonsterPreLoader.Instance == null)
        {
            foreach (PreLoadBase kLoader in new PreLoadBase[] { new GameObject("MonsterPreLoader").AddComponent<MonsterPreLoader>(),
                new GameObject("BulletPreLoader").AddComponent<BulletPreLoader>(), new GameObject("PetPreLoader").AddComponent<PetPreLoader>() })
            {
                kLoader.StartCoroutine(kLoader.LoadData());
            }
            Engine.Frame();
        }
        if (PlayerController.Instance.GetComponentsInChildren<CharacterPickItemController>(true).Length > 0)
        {
            return;
        }

        // The character's coin trigger, a child of the player as in its prefab.
        GameObject kTemplate = new GameObject("CircleSearchGold");
        kTemplate.SetActive(false);
        kTemplate.AddComponent<SphereCollider>().radius = 1f;
        CharacterPickItemController kPick = kTemplate.AddComponent<CharacterPickItemController>();
        typeof(CharacterPickItemController).GetField("m_TriggerType", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(kPick, TriggerType.CircleSearchGold);
        GameObject kTrigger = UnityEngine.Object.Instantiate(kTemplate, PlayerController.Instance.transform);
        kTrigger.SetActive(true);
        kTrigger.transform.localPosition = Vector3.up;
    }

    static RoadData NewRoadData(string strName, Road_Base_Type kType)
    {
        RoadData kData = new GameObject(strName).AddComponent<RoadData>();
        kData.m_kBaseType = kType;
        kData.m_dProbability = 1;
        kData.mMutexList = new List<int>();
        Road kRoad = new Road();
        kRoad.module = RoadPackage.EMPTY_ROAD;
        kRoad.items = new List<Item>();
        kData.roads = new List<Road> { kRoad };
        return kData;
    }

    static GameController StartRun()
    {
        BuildScene();
        // In the road loader of the scene now, in place of the shipped road data of that name.
        RoadPreLoader.Instance.AddRoadData(NewRoadData("NormalRoad", Road_Base_Type.NormalRoad));
        RunScene.OnlyNormalRoad();
        foreach (string strBoss in new[] { "BossStart", "BossLoop", "BossEnd" })
        {
            RoadPreLoader.Instance.AddRoadData(NewRoadData(strBoss, Road_Base_Type.Boss));
        }
        GameController kGame = ISingleton<GameController>.Instance;
        // Out of a run an earlier test may have left going.
        kGame.ChangeMode(GAME_MODE_TYPE.None);
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true; // a player past the guide road
        UIManager.CloseCurrentPage(() => kGame.ChangeMode(GAME_MODE_TYPE.PreGame));
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running), 300);
        return kGame;
    }

    static float PlayerZ
    {
        get { return PlayerController.Instance.mTranSelf.position.z; }
    }

    static float EndZ(TrackpieceDefinedData kPiece)
    {
        return kPiece.GetVecs(kPiece.mLocalPaths.Length - 1).z;
    }

    [Fact]
    public void PiecesAreLaidAheadOfThePlayerAndTakenBackBehind()
    {
        StartRun();
        List<TrackpieceDefinedData> kPieces = RoadController.Instance.TrackPieces;
        Assert.True(EndZ(kPieces[kPieces.Count - 1]) <= PlayerZ - RoadController.GENERATE_AHEAD_DISTANCE);
        TrackpieceDefinedData kFirst = kPieces[0];
        float dClearZ = EndZ(kFirst) - RoadController.CLEAR_BEHIND_DISTANCE;

        GameStart.RunUntil(() => PlayerZ < dClearZ - 1f, 600);

        Assert.True(PlayerZ < dClearZ - 1f);
        Assert.DoesNotContain(kFirst, kPieces);
        Assert.True(EndZ(kPieces[kPieces.Count - 1]) <= PlayerZ - RoadController.GENERATE_AHEAD_DISTANCE);
        TrackPiece kStay = RoadController.Instance.CurrentPlayerStayTrack;
        Assert.True(kStay.transform.position.z >= PlayerZ && PlayerZ > EndZ((TrackpieceDefinedData)kStay));
        Assert.Equal("NormalRoad", kStay.strRoadDataName);
    }

    [Fact]
    public void AMagnetWidensTheCoinTriggerForItsConfiguredTime()
    {
        StartRun();
        Cfg_PropConfig kMagnet = PropUtil.GetPropConfigByPropType(PROP_TYPE.Magnet);
        CharacterPickItemController kPick = CharacterPickItemController.GetPickController(TriggerType.CircleSearchGold);
        SphereCollider kSphere = kPick.GetComponent<SphereCollider>();
        bool bEnded = false;

        // As the pet's magnet skill starts it.
        RoadPropItem.OnAddPropItem(kMagnet, null, () => bEnded = true, kMagnet.PropLastTime, UsePropReason.PetSkill, null);
        Assert.Equal(MagnetItemEffect.MAGNET_RANGE, kSphere.radius);

        int iFrames = Mathf.RoundToInt(kMagnet.PropLastTime * 30);
        GameStart.RunUntil(() => false, iFrames - 3);
        Assert.False(bEnded);
        Assert.Equal(MagnetItemEffect.MAGNET_RANGE, kSphere.radius);
        GameStart.RunUntil(() => false, 6);
        Assert.True(bEnded);
        Assert.Equal(kPick.DefaultPickRange, kSphere.radius);
    }

    [Fact]
    public void TheBossRoadTurnsTheBossModeOnAndOff()
    {
        GameController kGame = StartRun();

        BossRoadController.TriggerGenerateBossStartRoad();
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode), 900);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.BossMode));
        Assert.Equal("BossStart", RoadController.Instance.CurrentPlayerStayTrack.strRoadDataName);
        Assert.True(SingleTon<BossManager>.Instance.bBossActive);
        Assert.Equal(1, BossRoadController.m_dCurrentBossNumOneRound);

        // Beaten, the boss ends its road.
        BossAI kBoss = ((BossMode)kGame.GetGameModeByModeType(GAME_MODE_TYPE.BossMode)).Boss;
        kBoss.GetHurt(kBoss.Life);
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running), 900);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        Assert.Equal("NormalRoad", RoadController.Instance.CurrentPlayerStayTrack.strRoadDataName);
        Assert.False(SingleTon<BossManager>.Instance.bBossActive);
    }
}
