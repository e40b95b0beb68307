using System;
using System.Collections;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The client's requests through DatacontrollerMgr and the engine's WWW, against the game server
/// stand-in started in this process on a free port.
/// </summary>
public class NetworkFixture : IDisposable
{
    public readonly GameServer Server = new GameServer(0);
    public readonly string PlayerId;

    public NetworkFixture()
    {
        Server.Start();
        GlobalConfig.server_base_url = Server.BaseUrl;
        GlobalConfig.SERVER_RESOURCE_URL = Server.BaseUrl;
        new GameObject("DatacontrollerMgr").AddComponent<DatacontrollerMgr>();
        new GameObject("SkyNetSDKController").AddComponent<SkyNetSDKController>();
        Assert.True(SkyNetPhone.SignIn(Server.BaseUrl));
        PlayerId = SkyNetSDKController.PlayerId;
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

public class NetworkTests : IClassFixture<NetworkFixture>
{
    readonly NetworkFixture m_kFixture;

    public NetworkTests(NetworkFixture fixture)
    {
        m_kFixture = fixture;
        SkyNetSDKController.PlayerId = fixture.PlayerId;
    }

    /// <summary>
    /// Runs frames until done holds (the answer came), at most 10 s.
    /// </summary>
    static void RunUntil(Func<bool> done)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < end, "no answer from the server stand-in");
            Engine.Frame();
            Thread.Sleep(1);
        }
    }

    static Hashtable Post(string url, Hashtable request = null)
    {
        Hashtable answer = null;
        bool back = false;
        DatacontrollerMgr.ShareInstance.PostMessage(url, ht => { answer = ht; back = true; }, request);
        RunUntil(() => back);
        return answer;
    }

    [Fact]
    public void DuelShopPurchaseTakesTheServersDragonCoinBalance()
    {
        Post("pvp/updatePvpDayAward"); // the day's coins, unless the sign-in took them already
        Hashtable user = Post("game/userData");
        int coins = int.Parse(((Hashtable)user["data"])["dragonCoin"].ToString());
        Cfg_PvpShopConfig item = ConfigData.Instance.PvpShopConfigDic.Values.FirstOrDefault(c => c.Cost > 0 && c.Cost <= coins);
        int shopId = item != null ? item.ID : 1;
        int cost = item != null ? item.Cost : 0;
        GDM.getSaveAbleData<PvpSaveData>().DragonCoin = coins + 1000;

        new PvpNet().PvpBuyInShop(shopId);
        RunUntil(() => GDM.getSaveAbleData<PvpSaveData>().DragonCoin != coins + 1000);

        Assert.Equal(coins - cost, GDM.getSaveAbleData<PvpSaveData>().DragonCoin);
    }

    [Fact]
    public void FriendSearchInviteAndAcceptMakeFriendsOnBothSides()
    {
        string otherId = m_kFixture.Server.State.Login("friend-device");
        FriendData found = null;
        int searchCode = -1;
        FriendSysNetwork.Instance.Search(otherId, (data, code) => { found = data; searchCode = code; });
        RunUntil(() => searchCode != -1);
        Assert.Equal(0, searchCode);
        Assert.Equal(otherId, found.userId);

        bool invited = false;
        FriendSysNetwork.Instance.Invite(otherId, () => invited = true);
        RunUntil(() => invited);

        SkyNetSDKController.PlayerId = otherId;
        bool accepted = false;
        FriendSysNetwork.Instance.AcceptInvited(m_kFixture.PlayerId, () => accepted = true);
        RunUntil(() => accepted);
        SkyNetSDKController.PlayerId = m_kFixture.PlayerId;

        bool? listed = null;
        FriendSysNetwork.Instance.RequestFriendList(ok => listed = ok);
        RunUntil(() => listed.HasValue);
        Assert.True(listed.Value);
        Assert.Contains(FriendDataManager.Instance.FriendDataList, f => f.userId == otherId);
    }

    [Fact]
    public void NonZeroErrorCodeReachesTheCallerAndChangesNothing()
    {
        string code = null;
        RechargeAwardConfig order = new RechargeAwardConfig();
        order.orderId = "unpaid-order";
        RechargeAwardManager.RequestMailPrize("13800000000", order, c => code = c);
        RunUntil(() => code != null);
        Assert.NotEqual("0", code);
        Assert.Equal(0, RechargeAwardManager.RechargeAwardCount);
    }

    [Fact]
    public void LettersCollectedAndSpentFollowTheServersCount()
    {
        bool? added = null;
        CollectExchangeNet.SubmitExchange(5, ExchangeUpdateSource.GameCollect, "run", ok => added = ok);
        RunUntil(() => added.HasValue);
        bool? spent = null;
        CollectExchangeNet.SubmitExchange(-3, ExchangeUpdateSource.ExchangeUse, "exchange", ok => spent = ok);
        RunUntil(() => spent.HasValue);
        int count = CollectExchangeNet.m_dOwnCollectNum.Value;

        bool? overspent = null;
        CollectExchangeNet.SubmitExchange(-(count + 1), ExchangeUpdateSource.ExchangeUse, "exchange", ok => overspent = ok);
        RunUntil(() => overspent.HasValue);

        Assert.True(added.Value && spent.Value);
        Assert.False(overspent.Value);
        Assert.Equal(count, CollectExchangeNet.m_dOwnCollectNum.Value);
    }

    [Fact]
    public void RenameKeepsTheServersNameAndRefusesABadOne()
    {
        int code = -1;
        UserInfoManager.Rename("跑酷达人", (c, name) => code = c);
        RunUntil(() => code != -1);
        Assert.Equal(0, code);
        Assert.Equal("跑酷达人", UserInfoManager.NickName);

        code = -1;
        UserInfoManager.Rename("a name far too long for it", (c, name) => code = c);
        RunUntil(() => code != -1);
        Assert.Equal(7002, code);
        Assert.Equal("跑酷达人", UserInfoManager.NickName);
    }

    [Fact]
    public void ServerConfigLoadsItsSettingsAndTheServerClock()
    {
        if (SingletonOnAwake<ImagePreLoader>.Instance == null)
        {
            new GameObject("ImagePreLoader").AddComponent<ImagePreLoader>();
        }
        // Sign-in has loaded it once already, so wait for this load's own reply.
        bool loaded = false;
        ServerConfig.OnLoad += () => loaded = true;
        SingleTon<ServerConfig>.Instance.LoadConfig();
        RunUntil(() => loaded);

        Assert.Equal("2", ServerConfig.GetConfig(ServerConfigType.PvpMatchInv));
        Assert.True(ShareNet.Instance.bShowShare);
        Assert.True(ServerTime.Instance.Syned);
        Assert.InRange(ServerTime.Instance.CurrentTimeStamp - GameState.Now, -2, 2);
    }

    [Fact]
    public void UploadedRunScoreComesBackAsThePlayersSeasonRank()
    {
        bool uploaded = false;
        RankNetwork.s_Instance.UploadRankScore(4321, () => uploaded = true, 800, 60, 120, 2, 1);
        RunUntil(() => uploaded);
        bool? haveNet = null;
        RankNetwork.s_Instance.ReqRankList(0, 50, 1, ok => haveNet = ok, false, true);
        RunUntil(() => haveNet.HasValue);

        Assert.True(haveNet.Value);
        Assert.Equal(1, RankDataMgr.s_Instance.MyRankData.rank);
        Assert.Equal(4321, RankDataMgr.s_Instance.MyRankData.score);
        Assert.Contains(RankDataMgr.s_Instance.NormalRankDataList, r => r.score == 4321);
        Assert.True(RankDataMgr.s_Instance.SeasonEndTime > ServerTime.Instance.CurrentTimeStamp);
    }

    [Fact]
    public void DailySignInIsTakenOnceADay()
    {
        // Not the sign data another test's player left.
        NewSignNet.signInfo = new SignInfo();
        NewSignNet.LoadSignConfig();
        RunUntil(() => NewSignNet.signInfo.mSignData != null);
        Assert.Equal(1, NewSignNet.signInfo.mSignData.canGet);
        Assert.Equal(1, NewSignNet.signInfo.mSignData.loginDay);

        NewSignNet.StartSign();
        RunUntil(() => NewSignNet.signInfo.mSignData.canGet == 0);
        NewSignNet.signInfo.mSignData = null;
        NewSignNet.LoadSignConfig();
        RunUntil(() => NewSignNet.signInfo.mSignData != null);

        Assert.Equal(0, NewSignNet.signInfo.mSignData.canGet);
        Assert.Equal(1, NewSignNet.signInfo.mSignData.loginDay);
        Assert.False(NewSignNet.ShouldPopupSignPage);
    }
}
