using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// A run through GameController's modes, driven by engine frames: PreGame to Running, lanes,
/// the round's score, death to the revive page, and the result page back to the town.
/// </summary>
public class RunTests
{
    /// <summary>
    /// The run's scene objects, as the Game scene holds them (unless RoadTests built them already):
    /// camera, audio and its assets, pet and its guide, effects, road, network, input, player and
    /// the character loader; and a road to run on, one straight piece after another.
    /// </summary>
    static void BuildScene()
    {
        RunScene.Build();
        if (InputController.Instance == null)
        {
            new GameObject("InputController").AddComponent<InputController>();
        }
        if (RoadPreLoader.Instance == null)
        {
            RoadPreLoader kLoader = new GameObject("RoadPreLoader").AddComponent<RoadPreLoader>();
            kLoader.StartCoroutine(kLoader.LoadData());
            Engine.Frame();
        }
        // Straight pieces with nothing on them, in place of the shipped road data of that name.
        RunScene.OnlyStraightRoad();
    }

    static GameController StartRun()
    {
        BuildScene();
        GameController kGame = ISingleton<GameController>.Instance;
        // Out of a run an earlier test may have left going.
        kGame.ChangeMode(GAME_MODE_TYPE.None);
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true; // a player past the guide road
        // As the main page's start button and the result page's replay do it.
        UIManager.CloseCurrentPage(() => kGame.ChangeMode(GAME_MODE_TYPE.PreGame));
        // The page closing may play its animation first.
        for (int i = 0; i < 150 && !kGame.IsCurrentModeType(GAME_MODE_TYPE.Running); i++)
        {
            Engine.Frame();
        }
        return kGame;
    }

    [Fact]
    public void PreGameRunsIntoRunningAndTheRoundScores()
    {
        GameController kGame = StartRun();

        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        Assert.True(kGame.HasStartedGame);
        Assert.True(UIManager.IsPageActive(UIPage.InGameUIMgr));
        float dZ = PlayerController.Instance.mTranSelf.position.z;
        GameStart.Frames(30);
        // On toward -z, where the road goes on.
        Assert.True(PlayerController.Instance.mTranSelf.position.z < dZ);
        Assert.True(GameRoundInfo.mRunDistance.Value > 0);
        Assert.Equal(GameRoundInfo.mRunDistance.Value * GameRoundInfo.GetScoreMulti(), GameRoundInfo.Score.Value, 2);
        Assert.True(GameRoundInfo.mPlayTime.Value > 0.9f);
    }

    /// <summary>
    /// A finger on the screen's middle that moves dx pixels and lifts, a frame each, as a phone
    /// delivers it to InputController.
    /// </summary>
    static void Swipe(float dx)
    {
        Vector2 vctStart = new Vector2(Screen.width / 2, Screen.height / 2);
        Input.QueueTouch(new Touch { position = vctStart, phase = TouchPhase.Began });
        Input.QueueTouch(new Touch { position = vctStart + new Vector2(dx / 2, 0), phase = TouchPhase.Moved });
        Input.QueueTouch(new Touch { position = vctStart + new Vector2(dx, 0), phase = TouchPhase.Ended });
        GameStart.Frames(3);
    }

    [Fact]
    public void SwipesChangeLanesUpToTheRoadsEdge()
    {
        GameController kGame = StartRun();
        PlayerController kPlayer = PlayerController.Instance;
        float dMiddleX = kPlayer.mTranSelf.position.x;

        Swipe(-200);
        GameStart.Frames(10);
        Assert.Equal(eTrack_X_State.Left, kPlayer.mTrack_X_State);
        // Facing -z, the player's left is +x.
        Assert.Equal(dMiddleX + RoadController.g_MaxOffsetX, kPlayer.mTranSelf.position.x, 3);

        Swipe(-200);
        GameStart.Frames(10);
        Assert.Equal(eTrack_X_State.Left, kPlayer.mTrack_X_State);

        Swipe(200);
        Swipe(200);
        GameStart.Frames(10);
        Assert.Equal(eTrack_X_State.Right, kPlayer.mTrack_X_State);
        Assert.Equal(dMiddleX - RoadController.g_MaxOffsetX, kPlayer.mTranSelf.position.x, 3);

        // A finger that hardly moves is a tap, not a swipe.
        Swipe(-2);
        GameStart.Frames(10);
        Assert.Equal(eTrack_X_State.Right, kPlayer.mTrack_X_State);

        // A paused game takes no input.
        kGame.PauseGame();
        kGame.HandleSwipe(SwipeDir.Left, Vector3.zero);
        kGame.UnPauseGame();
        Assert.Equal(eTrack_X_State.Right, kPlayer.mTrack_X_State);
    }

    static GameObject Obstacle(Vector3 pos)
    {
        GameObject kObstacle = new GameObject("Obstacle");
        kObstacle.transform.position = pos + Vector3.up;
        kObstacle.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
        kObstacle.AddComponent<ObstacleItem>();
        return kObstacle;
    }

    [Fact]
    public void AnObstacleHitWhileChangingLaneStumblesAndOneHitHeadOnKills()
    {
        GameController kGame = StartRun();
        PlayerController kPlayer = PlayerController.Instance;
        int iStumbles = 0;
        Action kOnStumble = () => iStumbles++;
        kPlayer.OnStumble += kOnStumble;

        kGame.HandleSwipe(SwipeDir.Left, Vector3.zero);
        GameObject kSide = Obstacle(kPlayer.mTranSelf.position);
        GameStart.Frames(2);
        kPlayer.OnStumble -= kOnStumble;
        Assert.Equal(1, iStumbles);
        Assert.Equal(eTrack_X_State.Center, kPlayer.mTrack_X_State);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        UnityEngine.Object.Destroy(kSide);

        GameStart.Frames(10);
        GameObject kAhead = Obstacle(kPlayer.mTranSelf.position + Vector3.back * 3f);
        GameStart.Frames(15);
        UnityEngine.Object.Destroy(kAhead);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Death));
        Assert.Equal(DEATH_TYPE.DeathBounce, DeathMode.mDeathType);
    }

    [Fact]
    public void DeathOpensTheRevivePageAndARevivePaysMoreEachTime()
    {
        GameController kGame = StartRun();
        bool bHeard = false;
        Action kOnDeath = () => bHeard = true;
        PlayerController.Instance.m_kOnPlayerDeath += kOnDeath;

        PlayerController.Instance.Death(DEATH_TYPE.DeathBounce);
        PlayerController.Instance.Death(DEATH_TYPE.DeathStumble);
        PlayerController.Instance.m_kOnPlayerDeath -= kOnDeath;

        Assert.True(bHeard);
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Death));
        Assert.Equal(DEATH_TYPE.DeathBounce, DeathMode.mDeathType);
        Assert.False(UIManager.IsPageActive(UIPage.ReviveUI));
        GameStart.Frames(Mathf.CeilToInt(ReviveUI.WAIT_TIME * 30) + 2);
        Assert.True(UIManager.IsPageActive(UIPage.ReviveUI));

        int iFirstCost = ReviveMode.GetCurrentReviveNeedGemNum();
        ReviveUI.ReviveSuccess();
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Revive));
        Assert.Equal(2 * iFirstCost, ReviveMode.GetCurrentReviveNeedGemNum());
        GameStart.Frames(Mathf.CeilToInt(ReviveMode.REVIVE_TIME * 30) + 2);
        // The run goes on (on foot, or carried by the revive's MagicFly prop).
        Assert.False(kGame.IsCurrentModeType(GAME_MODE_TYPE.Revive) || kGame.IsCurrentModeType(GAME_MODE_TYPE.Death));
        Assert.False(PlayerController.Instance.IsDead);
        float dZ = PlayerController.Instance.mTranSelf.position.z;
        GameStart.Frames(5);
        Assert.True(PlayerController.Instance.mTranSelf.position.z < dZ);
    }

    [Fact]
    public void ClosingTheResultPageEndsTheRunInTheTown()
    {
        StartRun();
        PlayerController.Instance.Death(DEATH_TYPE.DeathBounce);
        ReviveUI.OnGameOver(false);
        GameStart.Frames(2);

        // As the result page's buttons leave it for another page; it closes after its animation.
        UIManager.CloseCurrentPage();
        GameController kGame = ISingleton<GameController>.Instance;
        for (int i = 0; i < 150 && !kGame.IsCurrentModeType(GAME_MODE_TYPE.MainPaging); i++)
        {
            Engine.Frame();
        }

        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.MainPaging));
        Assert.False(kGame.HasStartedGame);
        Assert.False(PlayerController.Instance.IsDead);
        Assert.Equal(PlayerController.Instance.IdlePlayerPos, PlayerController.Instance.mTranSelf.position);
        Assert.Equal(eTrack_X_State.Center, PlayerController.Instance.mTrack_X_State);
    }
}
