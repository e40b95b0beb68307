/*
 * Drives the PVP lobby page: it shows the player's and opponent's character models, PVP statistics
 * and a list of nearby players, and runs matchmaking from the Play button through a countdown to
 * the game. Init must run first: it picks the first room, creates the two model render textures
 * and the background effect, and registers the world events and the PVPManager callbacks that
 * OnDestroy later removes. During matchmaking, m_matching and m_willEnterGame block navigation
 * through ButtonCanBeActive. The match callbacks update the labels, toggle the VS effect and start
 * the three-second countdown that moves PVPManager to the Play state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpPage : PvpPageDetail 
{
    /// <summary>
    /// 是否已拉取附近的玩家信息.
    /// </summary>
    private bool nearbyInfoSyned = false;

    /// <summary>
    /// 附近玩家数据.
    /// </summary>
    private List<ServerUserData> m_nearUserData = null;

    /// <summary>
    /// 粒子特效集合.
    /// </summary>
	private Dictionary<eEffectType,Transform> m_uiParticles = new Dictionary<eEffectType,Transform>();

    /// <summary>
    /// 是否在匹配中.
    /// </summary>
    private bool m_matching = false;

    /// <summary>
    /// 是否即将进入游戏.
    /// </summary>
    private bool m_willEnterGame = false;

    /// <summary>
    /// Combines the box collider and the top shop bar flags for the base UI.
    /// </summary>
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.ShowTopShopUI;
        }
    }

    /// <summary>
    /// Releases the temporary render textures taken in Init and unregisters every event and
    /// PVPManager callback that Init added, so that no handler runs on a destroyed page.
    /// </summary>
    protected void OnDestroy()
	{
        // 停掉所有协程.
        StopAllCoroutines();

        // 特效清理.
        m_uiParticles.Clear();

        // RT清理.
        // model.
        if (null != MyModelTex.mainTexture) RenderTexture.ReleaseTemporary(MyModelTex.mainTexture as RenderTexture);
        if (null != HisModelTex.mainTexture) RenderTexture.ReleaseTemporary(HisModelTex.mainTexture as RenderTexture);

        EventDispatcher.GameWorld.UnRegist("UPDATE_NEARBY_INFO", OnNearbyInfoUpdate);
        EventDispatcher.GameWorld.UnRegist("UPDATE_MY_PVP_INFO", OpenUpdateParams);
        PVPManager.Instance.OnStartMatch        -= Delegate_OnStartMatch;
        PVPManager.Instance.OnMatchSuccess      -= Delegate_OnMatchSuccess;
        PVPManager.Instance.OnMatchFailure      -= Delegate_OnMatchFailed;
        PVPManager.Instance.OnPlay              -= Delegate_OnPlaying;
    }

    /// <summary>
    /// Hides every effect object created so far; OpenUIUpdatParams plays the background effect
    /// again on the next open.
    /// </summary>
    public void OnDisable()
    {
        foreach (var key in m_uiParticles)
        {
            key.Value.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears both matchmaking flags, so a page that was closed during matching or the countdown
    /// does not block its buttons when it is reopened.
    /// </summary>
    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        base.Close(bShowCloseAnimation, kOnCloseSuccess);

        m_matching      = false;
        m_willEnterGame = false;
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        // The info reload and the request for nearby players (argument 20) run in the base open
        // callback. The caller's kOnOpenSuccess is invoked directly below instead, right after
        // base.Open returns.
        base.Open(bShowOpenAnimation, () => {PVPManager.Instance.ReloadMyInfo();SkyNet.GetNearByInfo(20); });
        OpenUIUpdatParams();
        DsTrack.Click(DlogSceneName.PVP, DlogButtonName.OpenPvpPage);
        if (null != kOnOpenSuccess)
        {
            kOnOpenSuccess();
        }
    }

	public override void Init()
	{
        base.Init();

        // Assumes roomList holds at least one room; the first room becomes the room that cost,
        // gold and entry checks use.
        PVPManager.CursorRoomId = PVPManager.RoomInfo.roomList[0].roomId;

        AddUIClickEvent(UIButton_PlayButton.gameObject, OnClickPlay);
        AddUIClickEvent(UIButton_PlayRecordButton.gameObject, OnClickPlayRecord);
        
        EventDispatcher.GameWorld.Regist("UPDATE_NEARBY_INFO", OnNearbyInfoUpdate);
        EventDispatcher.GameWorld.Regist("UPDATE_MY_PVP_INFO", OpenUpdateParams);

        // model rt
        // my.
        var myRT = RenderTexture.GetTemporary(MyModelTex.width, MyModelTex.height, 24);
        if (null != MyModelTex.mainTexture) RenderTexture.ReleaseTemporary(MyModelTex.mainTexture as RenderTexture);
        MyModelTex.mainTexture = myRT;
        PvpModel_MyModelCamera.targetTexture = myRT;
        // his.
        var hisRT = RenderTexture.GetTemporary(HisModelTex.width, HisModelTex.height, 24);
        if (null != HisModelTex.mainTexture) RenderTexture.ReleaseTemporary(HisModelTex.mainTexture as RenderTexture);
        HisModelTex.mainTexture = hisRT;
        PvpModel_HisModelCamera.targetTexture = hisRT;

        // Creates the background effect under its hook and records it in m_uiParticles so it can
        // be replayed and hidden later.
        Transform VSTran = SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.jiemianzhanshi_EF, ptcHook_bgEffect, 0, Vector3.zero, new Quaternion());
        m_uiParticles.Add(eEffectType.jiemianzhanshi_EF, VSTran);

        PVPManager.Instance.OnStartMatch        += Delegate_OnStartMatch;
        PVPManager.Instance.OnMatchSuccess      += Delegate_OnMatchSuccess;
        PVPManager.Instance.OnMatchFailure      += Delegate_OnMatchFailed;
        PVPManager.Instance.OnPlay              += Delegate_OnPlaying;
    }

    /// <summary>
    /// Resets the match area to its idle state (the "匹配" label and the cost text), loads the icon
    /// of the selected character's item, and rebuilds both models. The icon stays unchanged if
    /// either config lookup fails.
    /// </summary>
    private void OpenUIUpdatParams()
    {
        PlayLabel.text = "匹配";
        CastLabel.text = "匹配成功将会消耗" + PVPManager.CastNum(PVPManager.CursorRoomId);

        Cfg_CharacterConfig characterCfg = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out characterCfg))
        {
            Cfg_ItemConfig itemCfg = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(characterCfg.ItemId, out itemCfg))
            {
                m_uiSpIcon.spriteName = itemCfg.ItemIcon;
            }
        }
        UILabel_MyNickName.text = UserInfoManager.NickName;

        SetupMyModel();
        SetupHisModel();
        if (m_uiParticles.ContainsKey(eEffectType.jiemianzhanshi_EF))
        {
            SingletonOnAwake<EffectControl>.Instance.PlayEffect(m_uiParticles[eEffectType.jiemianzhanshi_EF]);
        }
        uiBtn_matchStart.gameObject.SetActive(true);
        uiLabel_matchSuccess.gameObject.SetActive(false);
    }

    /// <summary>
    /// Event handler for UPDATE_MY_PVP_INFO. Win rate is WinTimes/PlayTimes, and it stays 0 when no
    /// game was played, which avoids dividing by zero. For example, 3 wins in 4 plays gives 0.75,
    /// which the "P" format shows as a percentage with two decimals.
    /// </summary>
    private object OpenUpdateParams(params object[] objs)
    {
        var propability = 0f;
        if (PVPManager.SaveData.PlayTimes > 0)
        {
            propability = PVPManager.SaveData.WinTimes / ((float)PVPManager.SaveData.PlayTimes);
        }
        UILabel_MaxWeekScore.text   = PVPManager.SaveData.BestWeekScore.ToString();
        UILabel_MaxScore.text       = PVPManager.SaveData.BestScore.ToString();
        UILabel_PlayTimes.text      = PVPManager.SaveData.PlayTimes.ToString();
        UILabel_WinProbability.text = string.Format("{0:P}", propability);

        return null;
    }

    /// <summary>
    /// Returns to the main page unless matching or the countdown is in progress.
    /// </summary>
    public override void OnShopTopBackButtonClick()
    {
        if (!ButtonCanBeActive())
        {
            return;
        }
        UIManager.Open(UIPage.MainPage, null);
        DsTrack.Click(DlogSceneName.PvpPage, DlogButtonName.BackBtn);
    }

    public override void OnEscape()
    {
        if (!ButtonCanBeActive())
        {
            return;
        }
        UIManager.Open(UIPage.MainPage, null);
        DsTrack.Click(DlogSceneName.PvpPage, DlogButtonName.BackBtn);
    }

    /// <summary>
    /// Needs a network connection before asking PVPManager to load the record list.
    /// </summary>
    private void OnClickPlayRecord()
    {
        if (!ButtonCanBeActive())
        {
            return;
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            DialogPage.Show(DialogState.Yes, "需要网络畅通才能查看对战记录哦，快去链接网络之后再来吧。", "提示", null, "确定", "取消");
            return;
        }
        PVPManager.Instance.LoadPvpRecord();
        DsTrack.Click(DlogSceneName.PvpPage, DlogButtonName.OnClickPvpRecord);
    }

    /// <summary>
    /// Checks run in order: the network, then gold for the current room, then the room's open time.
    /// Only when all pass does matching start; the label animation starts before PVPManager enters
    /// the Matching state. Tutorial and retry callers pass null for btn.
    /// </summary>
    private void OnClickPlay(GameObject btn)
    {
        if (!ButtonCanBeActive())
        {
            return;
        }
        DsTrack.Click(DlogSceneName.PVP, DlogButtonName.OnClickMatchBtn);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            DialogPage.Show(DialogState.Yes, "需要网络畅通才能对战哦，快去链接网络之后再来吧。", "提示", null, "确定", "取消");
        }
        else if (!PVPManager.CanPayByGold(PVPManager.CursorRoomId, false))
        {
            DialogPage.Show(DialogState.Yes, "金币不足！", "提示", null, "确定", "取消");
        }
        else if (!PVPManager.CanEnter(PVPManager.CursorRoomId))
        {
            DialogPage.Show(DialogState.Yes, "还没到活动开启的时间，请到开启时间之后再来吧。", "提示", null, "确定", "取消");
        }
        else
        {
            MatchingSwitch(true);
            PVPManager.Instance.ToState(PVPManager.PvpState.Matching);
            DsTrack.Click(DlogSceneName.PVPStartButton, PVPManager.CursorRoomId);
        }
    }

    /// <summary>
    /// Sets the text that MatchingUpdate animates by appending dots.
    /// </summary>
    private void Delegate_OnStartMatch()
    {
        PlayLabel.text = "匹配中";
        CastLabel.text = "每一局比赛消耗" + PVPManager.CastNum(PVPManager.CursorRoomId) + "金币";
        uiBtn_matchStart.gameObject.SetActive(true);
        uiLabel_matchSuccess.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears m_matching and sets m_willEnterGame, so buttons show the "about to start" notice
    /// during the countdown. The gold check here only decides whether a dialog is shown; the
    /// labels, the opponent model and the countdown are set up either way.
    /// </summary>
    private void Delegate_OnMatchSuccess()
    {
        DsTrack.Click(DlogSceneName.PVP, DlogButtonName.MatchSuccess);

        MatchingSwitch(false);
        m_willEnterGame = true;

        if (!PVPManager.CanPayByGold(PVPManager.CursorRoomId, true))
        {
            DialogPage.Show(DialogState.Yes, "金币不足！", "提示", null, "确定", "取消");
        }

        PlayLabel.text = "匹配成功";
        CastLabel.text = "匹配成功消耗" + PVPManager.CastNum(PVPManager.CursorRoomId);
        uiBtn_matchStart.gameObject.SetActive(false);
        uiLabel_matchSuccess.gameObject.SetActive(true);
        SetupHisModel();

        // Runs through StartCoroutine, so StopAllCoroutines in OnDestroy also stops the countdown.
        StartCoroutine(CoroutineCountDown());
    }

    /// <summary>
    /// Shows sprites UI_pvp_time_3, then _2, then _1, one second each, then asks PVPManager for the
    /// Play state, three seconds after the match succeeded.
    /// </summary>
    private IEnumerator CoroutineCountDown()
    {
        uiSp_matchSuccess_countDown.gameObject.SetActive(true);
        for (int i = 3; 0 < i; i--)
        {
            uiSp_matchSuccess_countDown.spriteName = "UI_pvp_time_" + i;
            yield return new WaitForSeconds(1f);
        }
        PVPManager.Instance.ToState(PVPManager.PvpState.Play);
    }

    /// <summary>
    /// The retry button of the dialog calls OnClickPlay again, which repeats all of its checks.
    /// </summary>
    private void Delegate_OnMatchFailed()
    {
        DsTrack.Click(DlogSceneName.PVP, DlogButtonName.MatchFail);

        MatchingSwitch(false);
        PlayLabel.text = "重新匹配";
        DialogPage.Show(DialogState.Yes | DialogState.No, "亲，现在碰巧没有玩家与您实力相当，快来再试一次吧！",
        "提示", (bool yes) =>
        {
            if (yes)
            {
                OnClickPlay(null);
            }
        }, "重新匹配", "Ok");
    }

    /// <summary>
    /// Clears the countdown flag and sprite, then closes this page for the game.
    /// </summary>
    private void Delegate_OnPlaying()
    {
        m_willEnterGame = false;
        uiSp_matchSuccess_countDown.gameObject.SetActive(false);
        UIManager.CloseCurrentPage();
    }

    /// <summary>
    /// Sets m_matching, which both ButtonCanBeActive and the MatchingUpdate loop read. The VS
    /// effect is created the first time it is turned on and replayed on later calls. The off branch
    /// indexes it directly, so it expects an earlier call with true.
    /// </summary>
    private void MatchingSwitch(bool isTrue)
    {
        m_matching = isTrue;

        if (m_matching)
        {
            StartCoroutine(MatchingUpdate());
        }
        else
        {
            StopCoroutine(MatchingUpdate());
        }

        // vs特效.
        if (isTrue)
        {
            if (m_uiParticles.ContainsKey(eEffectType.VS_EF))
            {
                SingletonOnAwake<EffectControl>.Instance.PlayEffect(m_uiParticles[eEffectType.VS_EF]);
            }
            else
            {
                var VSTran = SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.VS_EF, ptcHook_vsEffect, 0, new Vector3(0, 160, 0), new Quaternion());
                m_uiParticles.Add(eEffectType.VS_EF, VSTran);
            }
        }
        else
        {
            m_uiParticles[eEffectType.VS_EF].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The dot count is the label length minus the three characters of "匹配中". At "匹配中。。。" it is 3,
    /// so the label resets; at 0 to 2 one "。" is added. A shorter label such as "匹配" gives -1 and
    /// stays unchanged. The loop checks m_matching only after each one-second wait.
    /// </summary>
    private IEnumerator MatchingUpdate()
    {
        do
        {
            int curDotLen = PlayLabel.text.Length - "匹配中".Length;

            if (3 <= curDotLen)
            {
                PlayLabel.text = "匹配中";
            }
            else if (0 <= curDotLen)
            {
                PlayLabel.text += "。";
            }
            yield return new WaitForSeconds(1f);
        }
        while (m_matching);
    }

    /// <summary>
    /// Copies the server list, sorts it ascending by highScore, and keeps the first 20. With no
    /// data the grid is shown empty. The comparer returns 0 for equal scores.
    /// </summary>
    private object OnNearbyInfoUpdate(params object[] objs)
    {
        // Marks nearby data as received, which lets GetNearbyRank compute a rank. The list is
        // rebuilt on every event.
        nearbyInfoSyned = true;
        m_nearUserData  = new List<ServerUserData>();
        var usrData     = SingleTon<NearByInfo>.Instance.serverSearchUserInfo.mServerUserData;

        if (null != usrData)
        {
            for (int i = 0; i < usrData.Length; ++i)
            {
                m_nearUserData.Add(usrData[i]);
            }
            m_nearUserData.Sort((a, b) => { return a.highScore.CompareTo(b.highScore); });
            if (m_nearUserData.Count > 20)
            {
                m_nearUserData.RemoveRange(20, m_nearUserData.Count - 20);
            }
        }
        // With null server data the count is 0, so the grid is cleared.
        UIGrid_NearbyPlayerGrid.SetGrid(m_nearUserData.Count, UpdateTableGridItems);

        return null;
    }

    /// <summary>
    /// t holds the reused grid items, and start is the data index of the first one. Items past the
    /// end of m_nearUserData are hidden.
    /// </summary>
    private void UpdateTableGridItems(DrarolixDragItem[] t, int start, int end)
    {
        for (int i = 0; i < t.Length; i++)
        {
            int index           = start + i;
            if (index < m_nearUserData.Count)
            {
                var item       = t[i].GetComponent<NearbyPlayerItemUI>();
                item.SetValue(m_nearUserData[index]);
                t[i].gameObject.SetActive(true);
            }
            else
            {
                t[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rank starts at 100 and drops by one for each nearby player whose highWeekScore is below the
    /// own week score, with 1 as the lowest value. For example, a score of 500 against 300, 400 and
    /// 600 gives 98. Before nearby data arrives it stays 100.
    /// </summary>
    private int GetNearbyRank()
    {
        var score   = 0;
        var rank    = 100;

        // weekScore is a string; int.Parse throws if it is not numeric.
        if (PVPManager.Syned)   score = int.Parse(PVPManager.MyInfo.pvpData.weekScore);
        if (nearbyInfoSyned)
        {
            var userData    = SingleTon<NearByInfo>.Instance.serverSearchUserInfo.mServerUserData;
            for (int i = 0; i < userData.Length; ++i)
            {
                if (score > userData[i].highWeekScore)
                {
                    --rank;
                }
            }
            if (1 > rank)   rank = 1;
        }

        return rank;
    }

    protected void SetupMyModel()
    {
        var charId  = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        var petId   = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
        SetupCharacterModel(charId, PvpModelPos_MyModelPos);
    }

    /// <summary>
    /// With no match info, the model uses the default character id, a near-black tint, "? ? ?" and
    /// a stopped animator. After a match, the opponent's character and nick are shown with normal
    /// colour and animation.
    /// </summary>
    protected void SetupHisModel()
    {
        int charId      = 60001;
        int petId       = 70001;
        var hasMatched  = null != PVPManager.MatchInfo;
        if (hasMatched)
        {
            // The match info sends ids as strings; int.Parse throws on non-numeric text.
            charId                  = int.Parse(PVPManager.MatchInfo.character);
            petId                   = int.Parse(PVPManager.MatchInfo.pet);
            HisModelTex.color       = Color.white;
            HisNickname.text        = PVPManager.MatchInfo.nick;
        }
        else
        {
            HisNickname.text        = "? ? ?";
            HisModelTex.color       = new Color(0.01f, 0.01f, 0.01f);
        }

        SetupCharacterModel(charId, PvpModelPos_HisModelPos);
        var hisModelAnimator = PvpModelPos_HisModelPos.GetComponentInChildren<Animator>();
        if (null != hisModelAnimator)
        {
            hisModelAnimator.enabled = hasMatched;
        }
    }

    /// <summary>
    /// Reuses the slot's model when it already shows iCharId and only reapplies the slot's layer.
    /// Otherwise it recycles the old model to the preloader and creates a new one as a child of the
    /// slot.
    /// </summary>
    protected void SetupCharacterModel(int iCharId, PvpModelPos pos)
    {
        if (pos.ActiveModel != null)
        {
            var chr = pos.ActiveModel.GetComponent<CharacterModelController>();
            if (chr.Config.ID == iCharId)
            {
                NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
                return;
            }
            else
            {
                CharacterPreLoader.Instance.RecycleElfModel(chr);
                pos.ActiveModel = null;
            }
        }
        if (pos.ActiveModel == null)
        {
            var newchr = CharacterPreLoader.Instance.CreatElfModel(iCharId, false, false, pos.transform, Vector3.zero, Quaternion.identity, Vector3.one);
            pos.ActiveModel = newchr.transform;

            NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
            newchr.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Does nothing for an id missing from PetConfigDic, and otherwise follows the same
    /// reuse-or-recycle steps as SetupCharacterModel with the pet preloader.
    /// </summary>
    public void SetPetModel(int PetID, PvpModelPos pos)
    {
        if (!ConfigData.Instance.PetConfigDic.ContainsKey(PetID))
        {   
            return;
        }
        if (pos.ActiveModel != null)
        {
            var activePet = pos.ActiveModel.GetComponent<NewPetModelController>();
            if (activePet.Config.ID == PetID)
            {   
                NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
                return;
            }
            else
            {   
                NewPetPreLoader.Instance.RecycleElfModel(activePet);
                pos.ActiveModel = null;
            }
        }
        
        if (pos.ActiveModel == null)
        {
            NewPetModelController newPetModel = NewPetPreLoader.Instance.CreatPetModel(PetID, true, false, pos.transform, new Vector3(), new Quaternion(), new Vector3());
            newPetModel.SetIdleState(true);
            pos.ActiveModel = newPetModel.transform;
            
            NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
        }
    }

    /// <summary>
    /// The countdown state is checked before the matching state, so after a match success (matching
    /// off, countdown on) the "about to start" notice is the one shown.
    /// </summary>
    public bool ButtonCanBeActive()
    {
        if (m_willEnterGame)
        {
            DialogPage.Show(DialogState.Yes, "即将开始竞技！", "提示", null, "确定", "取消");
            return false;
        }
        else if (m_matching)
        {
            DialogPage.Show(DialogState.Yes, "全神贯注的在匹配中，无法开打其他功能。", "提示", null, "确定", "取消");
            return false;
        }
        return true;
    }

    /// <summary>
    /// 为新手引导提供的协程.
    /// </summary>
    /// <returns>协程</returns>
    public IEnumerator StartMatch()
    {
        // Waits half a second, then runs the same checks as a Play button press.
        yield return new WaitForSeconds(0.5f);
        OnClickPlay(null);
    }
}
