using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The run from the start, as the host drives it: the main page's start button, a run on the
/// shipped road data until the block kills, the revive page declined, the result page.
/// </summary>
public class RunHostTests
{
    static GameObject OnPage(Component kUI, string strName)
    {
        Transform kButton = kUI.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == strName);
        return kButton == null ? null : kButton.gameObject;
    }

    [Fact]
    public void ARunOnTheShippedRoadEndsOnTheResultPageWithItsGoldSaved()
    {
        GameStart.Run();
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        SkyNetSDKController.PlayerId = GameStart.PlayerId;
        // The shipped road data, in case another test put its own under that name.
        RoadPreLoader.Instance.AddRoadData(Resources.Load<RoadData>("Prefabs/RoadRoot/RoadData/NormalRoad"));
        int iGoldBefore = GDM.getSaveAbleData<GameData>().GoldNum;
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true; // a player past the guide road

        if (!UIManager.IsPageActive(UIPage.MainPage))
        {
            // Out of a run another test left going, into the town with its main page.
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.MainPaging);
            UIManager.Open(UIPage.MainPage);
        }
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage) && OnPage(UIManager.m_kCurrentPageUI, "UIButtonScale_StartButton") != null);
        OnPage(UIManager.m_kCurrentPageUI, "UIButtonScale_StartButton").SendMessage("OnClick");
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.ReviveUI));
        Assert.Equal(DEATH_TYPE.DeathBounce, DeathMode.mDeathType);
        Assert.True(GameRoundInfo.GoldNum.Value > 0);
        float dMulti = SingleTon<PetSkillManager>.Instance.GoldMultiply + GDM.getSaveAbleData<GameData>().ItemSocreMulti;
        int iExpected = Mathf.FloorToInt(GameRoundInfo.RealGoldNum.Value * (1 + dMulti));

        // The player waits for the give-up button to show, as the host does.
        ReviveUI kRevive = GameObject.Find("UIRoot").GetComponentInChildren<ReviveUI>();
        GameStart.RunUntil(() => OnPage(kRevive, "mCloseBtn") != null);
        OnPage(kRevive, "mCloseBtn").SendMessage("OnClick");
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.GameResultUI));

        Assert.Equal(iGoldBefore + iExpected, GDM.getSaveAbleData<GameData>().GoldNum);

        // Back to the town for the tests that share this start, as the result page's back button goes.
        UIManager.Open(UIPage.MainPage);
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage));
    }
}
