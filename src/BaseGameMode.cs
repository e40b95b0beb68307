using UnityEngine;

/// <summary>
/// One state of GameController's mode machine. GameController calls OnExit on the mode it leaves
/// and OnEnter on the mode it enters, then Update once a frame and the input handlers while the
/// mode is current.
/// </summary>
public abstract class BaseGameMode
{
    public abstract GAME_MODE_TYPE ModeType { get; }

    public virtual void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
    }

    public virtual void OnExit(GAME_MODE_TYPE kNextMode)
    {
    }

    public virtual void Update()
    {
    }

    public virtual void HandleSwipe(SwipeDir dir, Vector3 pos)
    {
    }

    public virtual void HandleDoubleTap()
    {
    }
}
