using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// What a run holds beyond coins, in the game started as the host starts it: props picked by
/// the player's prop trigger and their effects (multiplier, shield), the selected pet's score
/// skill, and a coupon picked on the road that the result page submits.
/// </summary>
public class RunContentTests
{
    /// <summary>
    /// A run from the town on a road of straight pieces, each with strItem (if any) in the middle
    /// lane, in place of the shipped road data.
    /// </summary>
    internal static GameController StartRun(string strItem = null)
    {
        GameStart.Run();
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        RunScene.OnlyStraightRoad(strItem == null ? new Item[0] : new[] { new Item { module = strItem, position = new Vector3(0, 0.5f, -20), rotation = Quaternion.identity, mMirrorIndex = 0 } });
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true; // a player past the guide road

        GameController kGame = ISingleton<GameController>.Instance;
        kGame.ChangeMode(GAME_MODE_TYPE.None);
        UIManager.CloseCurrentPage(() => kGame.ChangeMode(GAME_MODE_TYPE.PreGame));
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        return kGame;
    }

    /// <summary>
    /// The run over (a death given up), the result page (until kOnResultPage holds), and back to
    /// the town with its main page, as the result page's back button goes, for the tests that
    /// share this start.
    /// </summary>
    internal static void EndRun(System.Func<bool> kOnResultPage = null)
    {
        PlayerController.Instance.Death(DEATH_TYPE.DeathBounce);
        ReviveUI.OnGameOver(false);
        GameStart.RunUntil(kOnResultPage ?? (() => UIManager.IsPageActive(UIPage.GameResultUI)));
        UIManager.Open(UIPage.MainPage);
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage));
    }

    /// <summary>
    /// The prefab at strPath laid in the middle lane a little ahead of the player, who runs into it.
    /// </summary>
    static RoadPoolItem RunInto(string strPath)
    {
        RoadPoolItem kItem = RoadPackage.GenerateItem<RoadPoolItem>(strPath);
        kItem.transform.position = PlayerController.Instance.mTranSelf.position + new Vector3(0, 0.5f, -3f);
        GameStart.Frames(15);
        return kItem;
    }

    [Fact]
    public void PropsPickedOnTheRoadStartTheirEffects()
    {
        GameController kGame = StartRun();
        int iMulti = GameRoundInfo.GetScoreMulti();

        RunInto("Prefabs/Prop/MultiPointItem");
        Assert.Equal(iMulti * MultiPointItemEffect.SCORE_MULTI, GameRoundInfo.GetScoreMulti());
        Assert.Equal("*" + GameRoundInfo.GetScoreMulti(), UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).MultiPointLabel.text);

        // Behind the shield a block is passed unharmed; once the shield is gone, a block kills.
        RunInto("Prefabs/Prop/ShieldItem");
        RoadPoolItem kPassed = RunInto("Prefabs/RoadRoot/Obstacle/Obstacle_Block");
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
        GameStart.Frames(Mathf.CeilToInt(PropUtil.GetPropConfigByPropType(PROP_TYPE.Shield).PropLastTime * 30));
        Assert.Equal(iMulti, GameRoundInfo.GetScoreMulti());
        RoadPoolItem kHit = RunInto("Prefabs/RoadRoot/Obstacle/Obstacle_Block");
        Assert.True(kGame.IsCurrentModeType(GAME_MODE_TYPE.Death));
        RoadPackage.DespawnRoadPoolItem(kPassed);
        RoadPackage.DespawnRoadPoolItem(kHit);
        EndRun();
    }

    [Fact]
    public void APropsBarPastThePreRunItemsStaysThroughADeath()
    {
        StartRun();
        // Past 81 m the pre-run items' bars close, back to the bars' pool.
        GameStart.RunUntil(() => GameRoundInfo.mRunDistance.Value > 90f);
        GameStart.Frames(30);
        RunInto("Prefabs/Prop/MagnetItem");
        GameStart.Frames(30);
        EffectProcessItem[] kBars = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).GetComponentsInChildren<EffectProcessItem>().Where(b => b.PropItemEffect != null).ToArray();
        Assert.NotEmpty(kBars);

        // A death closes the pre-run items only.
        PlayerController.Instance.Death(DEATH_TYPE.DeathBounce);

        Assert.All(kBars, b => Assert.True(b.gameObject.activeSelf));
        EndRun();
    }

    [Fact]
    public void ADoubleTapOnAnOwnedPreRunItemUsesOneOfThem()
    {
        // The pre-run sprint, two of them owned.
        PlayerItemManager.AddItem(10017, 2);
        StartRun();
        GameStart.Frames(15);
        EffectProcessItem kBar = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).GetComponentsInChildren<EffectProcessItem>().First(b => b.bPreWarItem);
        int iOwned = PlayerItemManager.getItemNumById(10017);

        kBar.UISprite_Backround.gameObject.SendMessage("OnClick");
        kBar.UISprite_Backround.gameObject.SendMessage("OnClick");

        Assert.Equal(iOwned - 1, PlayerItemManager.getItemNumById(10017));
        EndRun();
    }

    [Fact]
    public void TheSelectedPetsScoreSkillMultipliesTheRunsScore()
    {
        GameStart.Run();
        PetSaveData kPets = GDM.getSaveAbleData<PetSaveData>();
        int iPetBefore = kPets.CurrentSelectedPetId;
        kPets.CurrentSelectedPetId = 0;
        // Without a prop that an earlier run left going, as the result page leaves it.
        PropItemEffectManager.ClearItemEffect();
        int iMultiWithoutPet = GameRoundInfo.GetScoreMulti();

        // As the guide gives the first pet: selected, and shown beside the player.
        FieldInfo kPetModel = typeof(NewGamePet).GetField("m_kCurrentPetModel", BindingFlags.Instance | BindingFlags.NonPublic);
        object kPetModelBefore = kPetModel.GetValue(NewGamePet.Instance);
        kPets.CurrentSelectedPetId = 70001;
        NewGamePet.Instance.InitIdlePet();
        try
        {
            StartRun();
            Cfg_PetSkillConfig kSkill = ConfigData.Instance.PetSkillConfigDic[10001];
            int iPetMulti = (int)kSkill.SkillParam[PetUtil.GetPetStrengLevel(70001)];
            Assert.Equal(iMultiWithoutPet + iPetMulti, GameRoundInfo.GetScoreMulti());
            GameStart.Frames(30);
            Assert.Equal(GameRoundInfo.mRunDistance.Value * (iMultiWithoutPet + iPetMulti), GameRoundInfo.Score.Value, 2);
        }
        finally
        {
            EndRun();
            // The other tests' player as it was, with or without a pet.
            kPets.CurrentSelectedPetId = iPetBefore;
            kPetModel.SetValue(NewGamePet.Instance, kPetModelBefore);
        }
        Assert.Equal(iMultiWithoutPet, GameRoundInfo.GetScoreMulti());
    }

    [Fact]
    public void ACouponPickedInTheRunIsSubmittedByTheResultPage()
    {
        // A new player, whose first coupon comes within 300 m.
        GameStart.Run();
        GameStart.FreshSave("coupon");
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        Assert.True(SkyNetPhone.SignIn(GameStart.Server.BaseUrl));
        GameStart.RunUntil(() => CollectExchangeNet.Activitying && CollectExchangeNet.CanGenerateWelfareExchange);
        int iOwnBefore = CollectExchangeNet.m_dOwnCollectNum.Value;
        StartRun("Prefabs/Prop/ExchangeItem");
        // Owning none (the range 0-50, ratio 1), the next coupon comes 1500 to 2000 m later.
        Assert.InRange(CollectExchangeGenerator.m_arrRealGenerateMeters[1] - CollectExchangeGenerator.m_arrRealGenerateMeters[0], 1500, 2000);

        for (int i = 0; i < 1800 && GameRoundInfo.PickExchangeNum.Value == 0; i++)
        {
            Engine.Frame();
        }
        int iPicked = GameRoundInfo.PickExchangeNum.Value;
        Assert.True(iPicked > 0);

        EndRun(() => CollectExchangeNet.m_dOwnCollectNum.Value == iOwnBefore + iPicked);
    }
}
