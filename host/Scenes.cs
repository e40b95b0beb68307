using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The objects of the game's two scenes, as the host builds them (the tests' start too): the
/// Loading scene and the root objects of scene "Game".
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The loaders of the Loading scene, in the order of its hierarchy.
    /// </summary>
    static readonly Type[] LOADERS =
    {
        typeof(BundleVersionPreLoader), typeof(ImagePreLoader), typeof(UIPreLoader), typeof(CharacterPreLoader),
        typeof(PetPreLoader), typeof(NewPetPreLoader), typeof(MonsterPreLoader), typeof(BulletPreLoader), typeof(RoadPreLoader),
    };

    /// <summary>
    /// The root objects of the Loading scene beside PreLoadData that keep themselves through the
    /// load of scene "Game" (DontDestroyOnLoad in their Awake): the SDK controller and the network.
    /// </summary>
    static readonly Type[] LOADING_SCENE = { typeof(SkyNetSDKController), typeof(DatacontrollerMgr) };

    /// <summary>
    /// The root objects of scene "Game" that the code finds through SingletonOnAwake, ISingleton
    /// and Instance, in the order Unity wakes them.
    /// </summary>
    static readonly Type[] GAME_SCENE =
    {
        typeof(UICamera), typeof(AudioManager),
        typeof(CameraController), typeof(StartSceneContainer), typeof(RoadController), typeof(PlayerController),
        typeof(InputController), typeof(NewGamePet), typeof(GameController), typeof(AssetsManager),
        typeof(NewGamePetGuide), typeof(EffectControl), typeof(AndroidVersionManager), typeof(LetterModelPool),
    };

    public static PreLoadData BuildLoadingScene()
    {
        // Built under an inactive holder, so PreLoadData wakes only once its loaders are its children.
        GameObject kHolder = new GameObject("Loading");
        kHolder.SetActive(false);
        PreLoadData kPreLoad = Object.Instantiate(Resources.Load<PreLoadData>("Scenes/Loading/PreLoadData"), kHolder.transform);
        kPreLoad.name = "PreLoadData";
        foreach (Type t in LOADERS)
        {
            Object.Instantiate(Resources.Load("Scenes/Loading/" + t.Name, t), kPreLoad.transform).name = t.Name;
        }
        kPreLoad.transform.parent = null;
        foreach (Type t in LOADING_SCENE)
        {
            Object.Instantiate(Resources.Load("Scenes/Loading/" + t.Name, t)).name = t.Name;
        }
        return kPreLoad;
    }

    public static void BuildGameScene()
    {
        foreach (Type t in GAME_SCENE)
        {
            Object.Instantiate(Resources.Load("Scenes/Game/" + t.Name, t)).name = t.Name;
        }
    }
}
