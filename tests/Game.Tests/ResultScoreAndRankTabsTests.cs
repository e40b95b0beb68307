/*
 * Two tests that each start the game and point it at GameStart's server and player before driving
 * the UI by OnClick messages and frames. The first plays a run to the revive page and computes the
 * final score the result page should count up to. It then closes the revive page and checks that
 * the score shows as a new best and is saved. The second opens the grading pop-up and waits for
 * its data. It finds the score in the player's own row, then switches tabs and checks which panel
 * shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules first reached once the placeholders carry what the prefabs hold: the result page's count
/// to the final score and its new best after a run, and the grading pop-up's tabs with the
/// player's own row.
/// </summary>
public class ResultScoreAndRankTabsTests
{
    /// <summary>
    /// One frame after the message lets the handler's changes show before the asserts.
    /// </summary>
    static void Click(GameObject go)
    {
        go.SendMessage("OnClick");
        Engine.Frame();
    }

    /// <summary>
    /// Searches only active descendants, including the component's own transform, and returns null
    /// until the named object exists.
    /// </summary>
    static GameObject Named(Component kUI, string strName)
    {
        Transform t = kUI.GetComponentsInChildren<Transform>().FirstOrDefault(c => c.name == strName);
        return t == null ? null : t.gameObject;
    }

    [Fact]
    public void AfterARunTheResultPageCountsUpToTheScoreWithTheCoinsAndShowsTheNewBest()
    {
        GameStart.Run();
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        SkyNetSDKController.PlayerId = GameStart.PlayerId;
        RoadPreLoader.Instance.AddRoadData(Resources.Load<RoadData>("Prefabs/RoadRoot/RoadData/NormalRoad"));
        // An earlier test may have left the game off the main page.
        if (!UIManager.IsPageActive(UIPage.MainPage))
        {
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.MainPaging);
            UIManager.Open(UIPage.MainPage);
        }
        // Resetting the saved best to 0 lets this run's final score become the new best.
        GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore = 0;
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true; // a player past the guide road
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage) && Named(UIManager.m_kCurrentPageUI, "UIButtonScale_StartButton") != null);
        Click(Named(UIManager.m_kCurrentPageUI, "UIButtonScale_StartButton"));
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.ReviveUI));
        // The coins count with 1 plus both multipliers. With 0.5 and 0.2, 100 coins become
        // floor(100 × 1.7) = 170 before CalculateGoldToScore turns them into score.
        float dMulti = SingleTon<PetSkillManager>.Instance.GoldMultiply + GDM.getSaveAbleData<GameData>().ItemSocreMulti;
        int iFinal = Mathf.FloorToInt(GameRoundInfo.Score.Value) + SceneUtil.CalculateGoldToScore(Mathf.FloorToInt(GameRoundInfo.RealGoldNum.Value * (1 + dMulti)));
        // The totals are read while the revive page waits, before the result page. The check makes
        // sure the coins add something to the score.
        Assert.True(iFinal > Mathf.FloorToInt(GameRoundInfo.Score.Value));

        ReviveUI kRevive = GameObject.Find("UIRoot").GetComponentInChildren<ReviveUI>();
        GameStart.RunUntil(() => Named(kRevive, "mCloseBtn") != null);
        Click(Named(kRevive, "mCloseBtn"));
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.GameResultUI));
        NewGameResultUIMgr kResult = UIManager.Get<NewGameResultUIMgr>(UIPage.GameResultUI);
        // The result page counts up over frames, so the asserts wait for the new-best sprite.
        GameStart.RunUntil(() => kResult.UISprite_NewHighScore.gameObject.activeSelf);

        Assert.Equal(iFinal.ToString(), kResult.UILabel_HighScoreLab.text);
        Assert.Equal(iFinal, GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore);

        UIManager.Open(UIPage.MainPage);
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage));
    }

    [Fact]
    public void TheGradingTabsSwitchTheirListsAndTheWorldTabShowsThePlayersOwnRow()
    {
        GameStart.Run();
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        SkyNetSDKController.PlayerId = GameStart.PlayerId;
        UIManager.Pop(UIPop.GradingRank);
        GradingRankPopUp kPop = UIManager.Get<GradingRankPopUp>(UIPop.GradingRank);
        // The tips label holds the loading text until the rank data arrives.
        GameStart.RunUntil(() => kPop.UILabel_Tips.text != "正在读取排行信息");

        // The player's own row is kept in a private field, read by reflection.
        GameObject kOwnRow = (GameObject)typeof(GradingRankPopUp).GetField("normalMyselfRankGo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(kPop);
        Assert.Contains(RankDataMgr.s_Instance.MyRankData.score.ToString(), kOwnRow.GetComponentsInChildren<UILabel>().Select(l => l.text));
        Assert.True(kPop.UIPanel_RankItemTrans.gameObject.activeSelf);

        Click(kPop.UISprite_MyTab.gameObject);
        Assert.True(kPop.UIPanel_MyRankInfo.gameObject.activeSelf);
        Assert.False(kPop.UIPanel_RankItemTrans.gameObject.activeSelf);
        Click(kPop.UISprite_NormalTab.gameObject);
        Assert.True(kPop.UIPanel_RankItemTrans.gameObject.activeSelf);
        Assert.False(kPop.UIPanel_MyRankInfo.gameObject.activeSelf);
        // Closing the pop-up leaves no grading page open for later tests.
        UIManager.UnPop(kPop, null, true);
    }
}
