/*
 * Drives the PVP matchmaking screen from PVPManager events. Init subscribes to the start, success,
 * failure and play events, and OnDestroy removes the same handlers. Open immediately runs
 * OnStartMatch, which picks a tip, builds the player's own model and a silhouetted opponent, and
 * shows the spinner state. While PVPManager is in the Matching state, FixedUpdate refreshes the
 * countdown and online count. A successful match rebuilds the opponent with real data, a failure
 * asks whether to rematch, and OnPlay closes the page.
 */
using System;
using UnityEngine;

public class PvpAnimaEvent : MonoBehaviour
{
    public void OnAnimaEnd()
    {
    }
}

public class PvpMatchPage : PvpMatchPageDetail
{
    public override int BaseUISettingState
    {
        get { return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask; }
    }

    #region Unity

    public override void Init()
    {
        base.Init();

        // Each += here has a matching -= in OnDestroy, so a destroyed page is not called back by
        // the manager.
        ISingleton<PVPManager>.Instance.OnStartMatch     += OnStartMatch;
        ISingleton<PVPManager>.Instance.OnMatchSuccess   += OnMatchSuccess;
        ISingleton<PVPManager>.Instance.OnMatchFailure   += OnMatchFailure;
        ISingleton<PVPManager>.Instance.OnPlay           += OnPlay;
    }

    protected void OnDestroy()
    {
        ISingleton<PVPManager>.Instance.OnStartMatch     -= OnStartMatch;
        ISingleton<PVPManager>.Instance.OnMatchSuccess   -= OnMatchSuccess;
        ISingleton<PVPManager>.Instance.OnMatchFailure   -= OnMatchFailure;
        ISingleton<PVPManager>.Instance.OnPlay           -= OnPlay;
    }

    #endregion

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        OnStartMatch();
    }

    #region 

    protected void FixedUpdate()
    {
        if (ISingleton<PVPManager>.Instance.IsState(PVPManager.PvpState.Matching))
        {
            // The remaining time is rounded to whole seconds and padded to two digits: 7.6 gives
            // "8", then "08", which is shown as 00:08.
            string str = ISingleton<PVPManager>.Instance.MatchRemainTime.ToString("F0");
            str = str.PadLeft(2, '0');
            UILabel_MatchTimeLabel.text = string.Format("预计匹配时间：00:{0}",str);

            string online = ISingleton<PVPManager>.Instance.online;
            // A missing online count is shown as 0 rather than leaving a gap in the text.
            if (string.IsNullOrEmpty(online))
                online = "0";

            UILabel_PlayerNumLabel.text = string.Format("附近{0}名玩家在线",online);
        }
    }

    /// <summary>
    /// The two UI states mirror each other: matching greys the match sprite, shows the info and
    /// spinner, hides the success label and VS, and clears the opponent name, while success
    /// reverses each of these.
    /// </summary>
    private void UpdateMatchingUI()
    {
        UISprite_MatchSprite.color                                = Color.gray;
        UIWidget_Info                 .gameObject.SetActive(true);
        UISprite_RotaSprite           .gameObject.SetActive(true);
        UILabel_MatchSuccessLabel     .gameObject.SetActive(false);

        UILabel_HisName.text          = string.Empty;
        UIWidget_VS                   .gameObject.SetActive(false);
    }
   
    private void UpdateMatchSuccessUI()
    {
        UISprite_MatchSprite.color                                      = Color.white;
        UIWidget_Info                 .gameObject.SetActive(false);
        UISprite_RotaSprite           .gameObject.SetActive(false);
        UILabel_MatchSuccessLabel     .gameObject.SetActive(true);

        UILabel_HisName.text          = PVPManager.MatchInfo.nick;
        UIWidget_VS                   .gameObject.SetActive(true);
    }

    protected void SetupMyModel()
    {
        // The own model comes from the saved selected character, and the head image comes from
        // PVPManager.MyInfo.
        int iCharId       = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        int iPetId        = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;

        SetupCharacterModel(iCharId, PvpModelPos_MyModelPos);

        WebTextureSet.SetImage(UITexture_MyFaceIcon.gameObject).Init(PVPManager.MyInfo.headImg, string.Empty);       // 设置人物头像
    }

    protected void SetupHisModel()
    {
        // Until a match exists, a fixed character ID is shown as a dark silhouette with its
        // animator turned off.
        int iCharId     = 60001; 
        int iPetId      = 70001;    // 宠物Id任意给个值，后面判断主要是否匹配到了对手，改成数据中心一个条验证属性

        // 设置个默认图片，没有连接头像地址，让玩家选择一个图片替代
        WebTextureSet.SetImage(UITexture_HisFaceIcon.gameObject).InitWithLocal("DefaultIcon");

        // A non-null MatchInfo is what counts as matched; its character and pet strings go through
        // int.Parse, which throws if they are not numbers.
        bool bMatchedState  = !(null == PVPManager.MatchInfo);
        if (bMatchedState)
        {
            // 匹配上了，就显示对面角色模型及对应数据
            iCharId                  = int.Parse(PVPManager.MatchInfo.character);
            iPetId                   = int.Parse(PVPManager.MatchInfo.pet);

            // 如果拿到对方头像url，设置对面角色头像
            if (string.IsNullOrEmpty(PVPManager.MatchInfo.headImg))
            {
                WebTextureSet.SetImage(UITexture_HisFaceIcon.gameObject).InitWithLocal("DefaultIcon"); // 设置个默认头像
            }
            else
            {
                WebTextureSet.SetImage(UITexture_HisFaceIcon.gameObject).Init(PVPManager.MatchInfo.headImg, string.Empty);       // 设置人物头像
            }
        }

        SetupCharacterModel(iCharId, PvpModelPos_HisModelPos);

        var anim        = PvpModelPos_HisModelPos.GetComponentInChildren<Animator>();
        UITexture_HisModelTex.color = bMatchedState ? Color.white : new Color(0.04f, 0, 0, 1) ;    // 设置是否匹配到角色，角色背景剪影状态

        if (null != anim)   
            anim.enabled = bMatchedState;
    }

    /// <summary>
    /// 装备角色模型
    /// </summary>
    /// <param name="iCharId">当前可用ID</param>
    /// <param name="pos">要装备位置</param>
    protected void SetupCharacterModel(int iCharId, PvpModelPos pos)
    {
        // 检查是否是不正确模型
        if (pos.ActiveModel != null)
        {
            // A model already on the anchor is reused when its config ID matches and recycled
            // otherwise, so repeated calls with the same ID load the model only once.
            var cro = pos.ActiveModel.GetComponent<CharacterModelController>();
            if (cro.Config.ID != iCharId)
            {
                // 回收不可用模型
                CharacterPreLoader.Instance.RecycleElfModel(cro);
                pos.ActiveModel = null;
            }
            else
            {
                NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);   // 角色已经装载， 无需重新装载模型
            }
        }

        // 生成模型
        if (pos.ActiveModel == null)
        {
            CharacterModelController c = CharacterPreLoader.Instance.CreatElfModel(iCharId, false, false, pos.transform, Vector3.zero, Quaternion.identity, Vector3.one);
            pos.ActiveModel            = c.transform;

            // SetLayer copies the anchor's layer onto the new model, as the reuse branch above
            // does.
            NGUITools.SetLayer(pos.ActiveModel.gameObject,pos.gameObject.layer);
        }
    }

    public void SetPetModel(int PetID, PvpModelPos pos)
    {
        // Pet IDs missing from PetConfigDic are ignored before any model is touched; otherwise
        // this follows the same reuse-or-recycle steps as SetupCharacterModel, using the pet
        // preloader and starting the new model in idle.
        if(!ConfigData.Instance.PetConfigDic.ContainsKey(PetID))
        {
            return;
        }
        // 检查是否是不正确模型
        if (pos.ActiveModel != null)
        {
            NewPetModelController cro = pos.ActiveModel.GetComponent<NewPetModelController>();
            if (cro.Config.ID != PetID)
            {
                // 回收不可用模型
                NewPetPreLoader.Instance.RecycleElfModel(cro);
                pos.ActiveModel = null;
            }
            else
            {
                NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);   // 角色已经装载， 无需重新装载模型
            }
        }

        // 生成模型
        if (pos.ActiveModel == null)
        {
            // The pet model is created with unit scale and identity rotation.
            NewPetModelController c = NewPetPreLoader.Instance.CreatPetModel(PetID, true, false, pos.transform, Vector3.zero, Quaternion.identity, Vector3.one);
            c.SetIdleState(true,false);
            pos.ActiveModel = c.transform;
            NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
        }
    }
    #endregion

    #region 状态事件

    private void OnStartMatch()
    {
        // This runs both from Open and from the manager's start-match event, so a rematch resets
        // the tip, both models and the matching UI.
        string tipInfo      = TipsManager.Instance.RandomTips(TipsType.PVP);
        UILabel_TipsLabel   .text = tipInfo;

        SetupMyModel();
        SetupHisModel();
        UpdateMatchingUI();
    }

    private void OnMatchSuccess()
    {
        if (!PVPManager.CanPayByGold(PVPManager.CursorRoomId, true))
        {
        }

        // Success redraws only the opponent and keeps the player's own model built when matching
        // started.
        SetupHisModel();
        UpdateMatchSuccessUI();
    }

    private void OnMatchFailure()
    {
        // Yes maps to the rematch button and No to leaving PK, and OnClickTimeOutDialog handles
        // the answer.
        DialogPage.Show(DialogState.Yes | DialogState.No, "亲，现在碰巧没有玩家与您实力相当，快来再试一次吧！", "提示", OnClickTimeOutDialog, "重新匹配", "退出PK", false);
    }

    private void OnPlay()
    {
        UIManager.CloseCurrentPage();
    }

    private void OnClickTimeOutDialog(bool yes)
    {
        if (yes)
        {
            // Rematch moves the manager back to Matching, the state FixedUpdate checks; each
            // choice is tracked with the current room ID.
            ISingleton<PVPManager>.Instance.ToState(PVPManager.PvpState.Matching);
            DsTrack.Click(DlogSceneName.PvpMatchPage, DlogButtonName.PvpReMatch, PVPManager.CursorRoomId);
        }
        else
        {
            UIManager.Open(UIPage.PvpPage);
            DsTrack.Click(DlogSceneName.PvpMatchPage, DlogButtonName.BackBtn, PVPManager.CursorRoomId);
        }
    }

    #endregion
}
