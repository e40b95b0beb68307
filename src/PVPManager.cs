/*
 * Runs one PvP round as a state machine. ToState moves between PvpState values, fires the matching
 * callback and records when the state began, and Update ticks only the Matching, MatchSuccess and
 * Play states. Network calls go through one static PvpNet, and its replies come back into the
 * On... methods here, which store server data in static fields and in the PvP save data. While
 * Matching, a match request is resent every MatchInv seconds until a reply without a code arrives
 * or MatchTimeOut expires. While Play, a score heartbeat goes out every HeartbeatInv seconds and
 * the shown opponent score is eased toward each reported value.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PVPManager : ISingleton<PVPManager>
{
    /// <summary>
    /// Raw server value stored by OnLoadEnterBtnStyle and parsed as an int by EnterBtnIndex.
    /// </summary>
    static string EnterBtnStyle;
    /// <summary>
    /// Room id used for room lookups, match requests, the play time limit and tracking events.
    /// </summary>
    public static string CursorRoomId;

    /// <summary>
    /// Set only from a match reply that still carries a code, meaning no opponent has been found
    /// yet.
    /// </summary>
    public string online;
    /// <summary>
    /// Opponent score as shown, stepped toward HisTrueScore by SmoothUpdateHisScore rather than
    /// jumping to it.
    /// </summary>
    public VarInt HisScore;
    public int HisTrueScore;
    public bool HisGameOver;

    /// <summary>
    /// Copied from SceneUnlockSaveData.SceneLevel when a match succeeds.
    /// </summary>
    public int myEnlarge = 0;

    /// <summary>
    /// Starts at -1 so HeartbeatInv reads the server config on first use and then caches it.
    /// </summary>
    private float heartbeatInv = -1;
    public VarInt PlayRemainTime;

    private float matchInv = -1;
    public float MatchRemainTime;
    /// <summary>
    /// Both are in seconds; PlayTimeOut is overwritten by the room's timeLimit in OnMatchHeartbeat
    /// before play starts.
    /// </summary>
    int MatchTimeOut = 30;
    int PlayTimeOut = 60;

    /// <summary>
    /// Real-time stamp written by ToState on every state change; all countdowns measure from it.
    /// </summary>
    float timeOfStateStart;
    PvpState State;


    public System.Action OnEnterBtnLoad;
    public System.Action OnStartMatch;
    public System.Action OnMatchSuccess;
    public System.Action OnMatchFailure;
    public System.Action OnPlay;
    public System.Action OnGameOver;

    public static MyInfo MyInfo;
    public static RoomInfo RoomInfo;
    public static MatchInfo MatchInfo;
    public static Heartbeat LastHeartbeat;
    public static PvpRecord PvpRecord;
    /// <summary>
    /// Fetched from GDM on every access, so writes through this property go to whatever object GDM
    /// returns.
    /// </summary>
    public static PvpSaveData SaveData
    {
        get
        {
            PvpSaveData data = GDM.getSaveAbleData<PvpSaveData>();
            return data;
        }
    }
    static PvpNet pvpNet = new PvpNet();
    /// <summary>
    /// True from MatchSuccess until ToState(GameOver) clears it.
    /// </summary>
    public static bool IsPvpMode = false;

    #region init

    /// <summary>
    /// HisScore and PlayRemainTime must exist before ResetScore, UpdatePlay or a heartbeat reply
    /// touches them.
    /// </summary>
    public void Awake()
    {
        HisScore = new VarInt();
        PlayRemainTime = new VarInt(0);
    }


    /// <summary>
    /// True only when the server config has synced and both MyInfo and RoomInfo have arrived, so it
    /// turns true only after both LoadData replies land.
    /// </summary>
    public static bool Syned
    {
        get
        {
            if (!ServerConfig.Syned)
            {
                return false;
            }


            return MyInfo != null && null != RoomInfo;
        }
    }
    /// <summary>
    /// The config is read only while the cache is not positive and the server config has synced. A
    /// value of 0 or less is reported as float.MaxValue, which pushes the next heartbeat out of
    /// reach. For example, a config of "2" gives a heartbeat every 2 seconds.
    /// </summary>
    float HeartbeatInv
    {
        get
        {
            if (heartbeatInv <= 0 && ServerConfig.Syned)
            {
                string config = ServerConfig.GetConfig(ServerConfigType.PvpHeartbeatInv);
                heartbeatInv = float.Parse(config);
            }

            if (heartbeatInv <= 0)
            {
                return float.MaxValue;
            }
            else
            {
                return heartbeatInv;
            }
        }
    }

    /// <summary>
    /// Same caching rule as HeartbeatInv, applied to the interval between match requests.
    /// </summary>
    float MatchInv
    {
        get
        {
            if (matchInv <= 0 && ServerConfig.Syned)
            {
                string config = ServerConfig.GetConfig(ServerConfigType.PvpMatchInv);
                matchInv = float.Parse(config);
            }

            if (matchInv <= 0)
            {
                return float.MaxValue;
            }
            else
            {
                return matchInv;
            }
        }
    }




    /// <summary>
    /// Uses realtimeSinceStartup, so Time.timeScale changes do not stretch the countdowns.
    /// </summary>
    float timeSiceStateStart
    {
        get
        {
            return Time.realtimeSinceStartup - timeOfStateStart;
        }
    }
    #endregion

    /// <summary>
    /// Falls back to 1 when the room is not found or its multiplier is 0 or less. For example,
    /// "1.5" gives 1.5 and "0" gives 1.
    /// </summary>
    public static float SpeedMulti
    {
        get
        {
            RoomInfo.RoomList room = GetRoomById(CursorRoomId);
            if (room == null)
            {
                return 1;
            }
            float multi = float.Parse(room.speedMulti);
            if (multi <= 0.0f)
                multi = 1;
            return multi;
        }
    }
    #region NET

    public static void LoadData()
    {
        pvpNet.LoadEnterBtnStyle();
        pvpNet.LoadData();
    }

    public void GetDailyReward()
    {
        pvpNet.GetDailyAward();
    }

    public void LoadPvpRecord()
    {
        pvpNet.LoadPvpRecord();
    }
    #endregion

    #region STATE
    void Update()
    {
        // Reads State through the singleton instance, so the component's Update drives the shared
        // state.
        switch (ISingleton<PVPManager>.Instance.State)
        {
            case PvpState.Null: break;
            case PvpState.Matching: UpdateMatching(); break;
            case PvpState.MatchSuccess: UpdateMatchSuccess(); break;
            case PvpState.MatchFailure: break;
            case PvpState.Play: UpdatePlay(); break;
            case PvpState.GameOver: break;
        }

    }

    /// <summary>
    /// Repeating the current state does nothing, so callbacks never fire twice in a row. Each
    /// branch fires its callback before its side effects. The timestamp and State are written last,
    /// so callbacks still see the previous state.
    /// </summary>
    public void ToState(PvpState state)
    {
        if (State == state)
        {
            return;
        }

        #region gameOver

        if (state == PvpState.GameOver)
        {
            if (OnGameOver != null)
            {
                OnGameOver();
            }

            VarFloat ges = GameRoundInfo.Score;
            int currCharId = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
            int currentPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
            // The score is floored before the final heartbeat, so 123.9 is sent as 123 with the
            // end flag set.
            VarInt nowScore = new VarInt(Mathf.FloorToInt(ges.Value));
            pvpNet.SendHeartbeat(nowScore.Value, true);
            IsPvpMode = false;
            DsTrack.Click(DlogSceneName.PVPGameState, DlogButtonName.PvpGameOver, CursorRoomId);
        }

        #endregion

        #region matching

        if (state == PvpState.Matching)
        {
            if (OnStartMatch != null)
            {
                OnStartMatch();
            }
            // Cleared so the opponent from an earlier match is not kept while a new search runs.
            MatchInfo = null;

        }
        #endregion

        #region MatchSuccess
        if (state == PvpState.MatchSuccess)
        {
            IsPvpMode = true;
            if (OnMatchSuccess != null)
            {
                OnMatchSuccess();
            }
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_PK, 1f, true);
            DsTrack.Click(DlogSceneName.PVPGameState, DlogButtonName.PvpMatchSuccess, CursorRoomId);
        }

        #endregion

        #region MatchFailure

        if (state == PvpState.MatchFailure)
        {
            if (OnMatchFailure != null)
            {
                OnMatchFailure();
            }
            DsTrack.Click(DlogSceneName.PVPGameState, DlogButtonName.PvpMatchFailure, CursorRoomId);
        }

        #endregion


        if (state == PvpState.Play)
        {
            if (OnPlay != null)
            {
                OnPlay();
            }

            // Zeroes the opponent score so no value from an earlier round leaks into this one,
            // then puts the game controller into PreGame.
            ResetScore();
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.PreGame);
            DsTrack.Click(DlogSceneName.PVPGameState, DlogButtonName.PvpPlay, CursorRoomId);
        }


        timeOfStateStart = Time.realtimeSinceStartup;
        State = state;


    }

    public bool IsState(PvpState state)
    {
        return State == state;
    }


    /// <summary>
    /// The remaining time is MatchTimeOut minus elapsed time; for example, 30 - 12.5 leaves 17.5.
    /// nextMatchHeartbeatTime starts at 0, so the first tick sends a request at once. Without
    /// network, the state drops to Null, the PvP page gives way to the main page and a dialog is
    /// shown.
    /// </summary>
    void UpdateMatching()
    {
        MatchRemainTime = MatchTimeOut - timeSiceStateStart;

        if (MatchRemainTime < 0)
        {
            MatchRemainTime = 0;
            ToState(PvpState.MatchFailure);
            return;
        }
        if (Time.realtimeSinceStartup >= nextMatchHeartbeatTime)
        {
            // The next send time is set before the reachability check, so an offline tick still
            // waits a full interval.
            nextMatchHeartbeatTime = MatchInv + Time.realtimeSinceStartup;

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ToState(PvpState.Null);
                if (UIManager.IsPageActive(UIPage.PvpPage))
                {
                    UIManager.CloseCurrentPage();
                    UIManager.Open(UIPage.MainPage, null);
                }

                DialogPage.Show(DialogState.Yes, "亲，需要网络畅通才能进入PK模式哦，快去链接网络之后再来吧。等你哦。。", "提示");
                return;
            }
            pvpNet.SendMatchHeartbeat();
        }
    }

    void UpdateMatchSuccess()
    {
        if (timeSiceStateStart < 1)
        {
            return;
        }
    }
    float nextMatchHeartbeatTime;

    /// <summary>
    /// The cast truncates toward zero, so 59.7 seconds left shows as 59. Once the time runs out,
    /// any open revive page is closed and the player dies with a PvP timeout.
    /// </summary>
    void UpdatePlay()
    {
        float remainTime = PlayTimeOut - timeSiceStateStart;

        PlayRemainTime.Value = (int)remainTime;

        if (remainTime < 0)
        {
            remainTime = 0;
            if (UIManager.IsPageActive(UIPage.ReviveUI))
            {
                UIManager.CloseCurrentPage();
            }
            PlayerController.Instance.Death(DEATH_TYPE.PvpTimeout);
            return;
        }


        if (Time.realtimeSinceStartup >= nextHeartbeatTime)
        {
            nextHeartbeatTime = HeartbeatInv + Time.realtimeSinceStartup;
            // Sends the current floored score with the end flag cleared; only ToState(GameOver)
            // sends the final one.
            pvpNet.SendHeartbeat(Mathf.FloorToInt(GameRoundInfo.Score.Value), false);
        }
    }
    float nextHeartbeatTime;
    float hisScoreTemp;
    float smoothStep;
    float smoothStepTime = 0.03f;
    /// <summary>
    /// Adds smoothStep every smoothStepTime seconds until the shown score reaches the true score.
    /// The float accumulator keeps fractional steps that the int cast would drop. For example, from
    /// 40 toward 100 with a 2-second interval, the step is 60*0.03/2 = 0.9, so it takes about 67
    /// ticks, or roughly one interval.
    /// </summary>
    IEnumerator SmoothUpdateHisScore()
    {

        while (HisScore.Value < HisTrueScore)
        {
            yield return new WaitForSeconds(smoothStepTime);
            hisScoreTemp += smoothStep;
            HisScore.Value = (int)hisScoreTemp;
        }
    }
    /// <summary>
    /// The accumulator and both scores must be reset together, or the next easing would start from
    /// an old total.
    /// </summary>
    void ResetScore()
    {
        hisScoreTemp = 0;
        HisScore.Value = 0;
        HisTrueScore = 0;
    }
    #endregion


    /// <summary>
    /// Stores the style before firing OnEnterBtnLoad, so listeners can read EnterBtnIndex straight
    /// away.
    /// </summary>
    public void OnLoadEnterBtnStyle(string style)
    {


        EnterBtnStyle = style;

        if (OnEnterBtnLoad != null)
        {
            OnEnterBtnLoad();
        }
    }

    /// <summary>
    /// Returns 0 while no style has arrived or it is empty.
    /// </summary>
    public static int EnterBtnIndex
    {
        get
        {
            if (string.IsNullOrEmpty(EnterBtnStyle))
            {
                return 0;
            }
            else
            {
                int config = int.Parse(EnterBtnStyle);
                return config;
            }
        }
    }

    /// <summary>
    /// Entry needs the saved PlayTimes to be at least the room's playTimes; for example, 5 played
    /// against a requirement of 3 gives true.
    /// </summary>
    public static bool CanEnter(string roomID)
    {
        RoomInfo.RoomList room = GetRoomById(roomID);

        int config = int.Parse(room.playTimes);

        return SaveData.PlayTimes >= config;
    }


    public static bool CanPay(string roomID)
    {
        return SaveData.DragonCoin >= CastNum(roomID);
    }

    /// <summary>
    /// The room cost is stored as a string and parsed on each call.
    /// </summary>
    public static int CastNum(string roomID)
    {
        RoomInfo.RoomList room = GetRoomById(roomID);
        int config = int.Parse(room.cost);
        return config;
    }


    /// <summary>
    /// With Deduction set, the gold is removed in the same call when there is enough, and true
    /// means it was paid. Without it, the method only compares.
    /// </summary>
    public static bool CanPayByGold(string roomID, bool Deduction = false)
    {
        int config = CastNum(roomID);
        int itemId = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Gold).ID;
        int currentGlodNum = PlayerItemManager.getItemNumById(itemId);
        if (Deduction)
        {
            if (currentGlodNum >= config)
            {
                PlayerItemManager.MinusItem(itemId, config, false, false, FlowReason.BuyGoldWithNotEnough, null, COMMERCIAL_BUY_SCENE.None);
                return true;
            }
            else
            {
                return false;
            }

        }
        return currentGlodNum >= config;
    }

    /// <summary>
    /// A null model is logged and ignored. Otherwise the server strings are parsed into save data,
    /// and UPDATE_MY_PVP_INFO is dispatched after every field is written.
    /// </summary>
    public static void OnLoadMyPvpInfo(MyInfo myInfo)
    {
        if (myInfo == null)
        {
            Debug.LogWarning("OnLoadMyPvpInfo myInfo is null!");
            return;
        }
        MyInfo = myInfo;

        SaveData.DragonCoin = int.Parse(myInfo.dragonCoin);
        SaveData.Point = int.Parse(myInfo.point);


        SaveData.PlayTimes = int.Parse(myInfo.pvpData.num);
        SaveData.WinTimes = int.Parse(myInfo.pvpData.win);
        SaveData.BestScore = int.Parse(myInfo.pvpData.topScore);
        SaveData.BestWeekScore = int.Parse(myInfo.pvpData.weekScore);
        SaveData.myName = myInfo.nick;

        EventDispatcher.GameWorld.DispatchEvent(MessageCommand.UPDATE_MY_PVP_INFO);
    }


    public void OnLoadPvpRoomInfo(RoomInfo info)
    {
        RoomInfo = info;
    }




    public void ReloadMyInfo()
    {
        pvpNet.ReloadMyInfo();
    }

    /// <summary>
    /// A non-null code means no opponent yet: only the online value is kept, and the state stays
    /// Matching so UpdateMatching keeps retrying. On a match, the coin balance and room time limit
    /// are applied before MatchSuccess fires its callback.
    /// </summary>
    public void OnMatchHeartbeat(MatchInfo matchInfo)
    {
        if (matchInfo.code != null)
        {
            online = matchInfo.online;
            return;
        }

        myEnlarge = SceneUnlockSaveData.SceneLevel;
        MatchInfo = matchInfo;
        int dragon = int.Parse(matchInfo.dragonCoin);
        SaveData.DragonCoin = dragon;
        RoomInfo.RoomList currentRoom = GetRoomById(CursorRoomId);
        PlayTimeOut = int.Parse(currentRoom.timeLimit);

        ToState(PvpState.MatchSuccess);

    }

    /// <summary>
    /// Shows the record page and then refreshes the player's info, so the values on the page and in
    /// MyInfo come from the same server pass.
    /// </summary>
    public void OnLoadPvpRecord(PvpRecord info)
    {
        PvpRecord = info;
        UIManager.Pop(UIPop.PvpRecordPage);
        ReloadMyInfo();
    }


    /// <summary>
    /// An error code of "401" ends the round with a PvP timeout death. Any other reply updates the
    /// opponent's end flag and true score and sets the step so the easing spans about one heartbeat
    /// interval. The coroutine is stopped before it is restarted by name, so only one easing loop
    /// runs at a time.
    /// </summary>
    public void OnPvpHeartbeat(Heartbeat heartbeat)
    {
        LastHeartbeat = heartbeat;

        if (heartbeat.error_code == "401")
        {
            if (UIManager.IsPageActive(UIPage.ReviveUI))
            {
                UIManager.CloseCurrentPage();
            }
            PlayerController.Instance.Death(DEATH_TYPE.PvpTimeout);
        }
        else
        {
            HisGameOver = heartbeat.data.end == "1";

            HisTrueScore = int.Parse(heartbeat.data.hisScore);

            smoothStep = (HisTrueScore - HisScore.Value) * smoothStepTime / HeartbeatInv;
        }
        StopCoroutine("SmoothUpdateHisScore");
        StartCoroutine("SmoothUpdateHisScore");
    }

    /// <summary>
    /// Only an error code of "0" shows the award amount and replaces the coin balance with the
    /// server value.
    /// </summary>
    public void OnPvpDailyAward(PvpDailyAward pvpDailyAward)
    {
        if (pvpDailyAward.error_code == "0")
        {
            string award = string.Format("获得龙鳞币{0}", pvpDailyAward.data.award);
            DialogPage.Show(DialogState.Yes, award, "每日赠送");
            int dragon = int.Parse(pvpDailyAward.data.dragonCoin);
            SaveData.DragonCoin = dragon;
        }

    }


    public void PvpDecDragonCoin(int ShopId)
    {

        pvpNet.PvpBuyInShop(ShopId);

    }
    #region UntilFunction
    /// <summary>
    /// Linear search by roomId that returns null when nothing matches; RoomInfo must already be
    /// loaded.
    /// </summary>
    public static RoomInfo.RoomList GetRoomById(string roomID)
    {
        foreach (RoomInfo.RoomList roomList in RoomInfo.roomList)
        {
            if (roomList.roomId == roomID)
            {
                return roomList;
            }
        }

        return null;
    }
    #endregion

    /// <summary>
    /// Update ticks only Matching, MatchSuccess and Play; the other states wait for an outside
    /// ToState call.
    /// </summary>
    public enum PvpState
    {
        Null = 0,
        Matching = 1,
        MatchSuccess = 2,
        MatchFailure = 3,
        Play = 4,
        GameOver = 5,
    }
}
