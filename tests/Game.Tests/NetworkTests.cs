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
    public NetworkTests(NetworkFixture fixture)
    {
        SkyNetSDKController.PlayerId = fixture.PlayerId;
    }

    static Hashtable Post(string url, Hashtable request = null)
    {
        Hashtable answer = null;
        bool back = false;
        DatacontrollerMgr.ShareInstance.PostMessage(url, ht => { answer = ht; back = true; }, request);
        GameStart.RunUntil(() => back);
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
        GameStart.RunUntil(() => GDM.getSaveAbleData<PvpSaveData>().DragonCoin != coins + 1000);

        Assert.Equal(coins - cost, GDM.getSaveAbleData<PvpSaveData>().DragonCoin);
    }

    [Fact]
    public void SpendingMoreLettersThanThePlayerHasIsRefusedAndTheCountStays()
    {
        // The fixture's player is new: no letters, on the server as here.
        CollectExchangeNet.m_dOwnCollectNum.Value = 0;
        bool? spent = null;
        CollectExchangeNet.SubmitExchange(-1, ExchangeUpdateSource.ExchangeUse, "exchange", ok => spent = ok);
        GameStart.RunUntil(() => spent.HasValue);

        Assert.False(spent.Value);
        Assert.Equal(0, CollectExchangeNet.m_dOwnCollectNum.Value);
    }

    [Fact]
    public void ServerConfigHandsItsLinesToTheirReaders()
    {
        if (SingletonOnAwake<ImagePreLoader>.Instance == null)
        {
            new GameObject("ImagePreLoader").AddComponent<ImagePreLoader>();
        }
        // Sign-in has loaded it once already, so wait for this load's own reply.
        bool loaded = false;
        ServerConfig.OnLoad += () => loaded = true;
        SingleTon<ServerConfig>.Instance.LoadConfig();
        GameStart.RunUntil(() => loaded);

        // The server's line "15#1|share@pic" is ServerConfigType.Share, "flag|path", which ShareNet
        // reads with '@' in the path as '/'.
        Assert.Equal("share/pic", ShareNet.Instance.mPicPath);
    }
}
