using UnityEngine;

/// <summary>
/// The run's scene objects, as scene "Game" holds them, built once for the tests that need them:
/// camera, audio and its assets, pet and its guide, effects, road, network, player and the
/// character loader.
/// </summary>
public static class RunScene
{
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
