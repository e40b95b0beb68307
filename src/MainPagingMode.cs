using UnityEngine;

/// <summary>
/// Outside a run: the road is cleared, the camera goes back to the town and the character and the
/// selected pet stand idle. The page shown is the one the player goes to (the result page's buttons open the main page,
/// the shop, the boxes...), so the mode opens none.
/// </summary>
public class MainPagingMode : BaseGameMode
{
    public override GAME_MODE_TYPE ModeType
    {
        get { return GAME_MODE_TYPE.MainPaging; }
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        RoadController.Instance.OnEndGame();
        SingletonOnAwake<CameraController>.Instance.OnEndGame();
        PlayerController.Instance.InitIdlePlayer();
        NewGamePet.Instance.InitIdlePet();
    }
}
