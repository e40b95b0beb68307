using UnityEngine;

/// <summary>
/// The run's scene objects, as scene "Game" holds them, built once for the tests that need them:
/// camera, audio and its assets, pet and its guide, effects, road, network, player and the
/// character loader.
/// </summary>
public static class RunScene
{
    /// <summary>
    /// The road of a test: straight pieces carrying kItems, in place of the shipped road data
    /// NormalRoad, and the shipped normal road data beside it drawn no more.
    /// </summary>
    public static void OnlyStraightRoad(params Item[] kItems)
    {
        RoadData kRoadData = new GameObject("NormalRoad").AddComponent<RoadData>();
        kRoadData.m_kBaseType = Road_Base_Type.NormalRoad;
        kRoadData.m_dProbability = 1;
        kRoadData.mMutexList = new System.Collections.Generic.List<int>();
        Road kRoad = new Road();
        kRoad.module = "Prefabs/RoadRoot/Road/Straight_Road";
        kRoad.items = new System.Collections.Generic.List<Item>(kItems);
        kRoadData.roads = new System.Collections.Generic.List<Road> { kRoad };
        RoadPreLoader.Instance.AddRoadData(kRoadData);
        OnlyNormalRoad();
    }

    /// <summary>
    /// The shipped normal road data beside NormalRoad drawn no more (probability 0), so that a
    /// test's own NormalRoad is the whole road.
    /// </summary>
    public static void OnlyNormalRoad()
    {
        foreach (string strName in new[] { "PropRoad", "CollectRoad", "MonsterRoad" })
        {
            RoadData kData = new GameObject(strName).AddComponent<RoadData>();
            kData.m_kBaseType = Road_Base_Type.NormalRoad;
            kData.mMutexList = new System.Collections.Generic.List<int>();
            kData.roads = new System.Collections.Generic.List<Road>();
            RoadPreLoader.Instance.AddRoadData(kData);
        }
    }

    public static void Build()
    {
        if (PlayerController.Instance != null)
        {
            return;
        }
        Object.Instantiate(Resources.Load<CameraController>("Scenes/Game/CameraController"));
        Object.Instantiate(Resources.Load<AudioManager>("Prefabs/Scene/AudioManager"));
        Object.Instantiate(Resources.Load<AssetsManager>("Prefabs/Scene/AssetsManager"));
        Object.Instantiate(Resources.Load<NewGamePet>("Prefabs/Scene/NewGamePet"));
        Object.Instantiate(Resources.Load<NewGamePetGuide>("Prefabs/Scene/NewGamePetGuide"));
        Object.Instantiate(Resources.Load<EffectControl>("Prefabs/Scene/EffectControl"));
        new GameObject("RoadController").AddComponent<RoadController>();
        new GameObject("DatacontrollerMgr").AddComponent<DatacontrollerMgr>();
        Object.Instantiate(Resources.Load<PlayerController>("Prefabs/Scene/PlayerController"));
        CharacterPreLoader kCharLoader = new GameObject("CharacterPreLoader").AddComponent<CharacterPreLoader>();
        kCharLoader.StartCoroutine(kCharLoader.LoadData());
        Engine.Frame();
    }
}
