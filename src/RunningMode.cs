using UnityEngine;

/// <summary>
/// The run itself: the character moves forward each frame, a swipe left or right changes lane,
/// up jumps and down slides. MonsterMode is the same run on the monster road; MagicFly and
/// SpringJump are the run while a prop carries the character through the air, where obstacles do
/// not reach it.
/// </summary>
public class RunningMode : BaseGameMode
{
    private GAME_MODE_TYPE m_kModeType;

    public RunningMode(GAME_MODE_TYPE kModeType)
    {
        m_kModeType = kModeType;
    }

    public override GAME_MODE_TYPE ModeType
    {
        get { return m_kModeType; }
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        if (kPreMode == GAME_MODE_TYPE.PreGame)
        {
            PlayerController.Instance.StartRun();
        }
    }

    public override void Update()
    {
        PlayerController.Instance.MoveForward(Time.deltaTime);
    }

    public override void HandleSwipe(SwipeDir dir, Vector3 pos)
    {
        switch (dir)
        {
            case SwipeDir.Left:
                PlayerController.Instance.ChangeTrack(true);
                break;
            case SwipeDir.Right:
                PlayerController.Instance.ChangeTrack(false);
                break;
            case SwipeDir.Up:
                PlayerController.Instance.Jump();
                break;
            case SwipeDir.Down:
                PlayerController.Instance.Slide();
                break;
        }
    }
}
