/*
 * Runs a character-select carousel. Open moves the camera, renders the player's current model into
 * UITexture_Texture1 and waits for that texture's TweenPosition to finish.
 * OnPlayerTextureMoveFinished then clones the texture for every other configured character, keyed
 * by character ID in CharacterImageDic, and animates them into place. Swipes and page buttons call
 * MoveDirection, which shifts CenterCharacterID, recomputes target positions and refreshes the
 * buttons through UpdateScreen. Close and OnDisable destroy the clones, return the camera, recycle
 * the rendered models and restore the player model's layer; canTouchMove blocks input while the
 * carousel is missing or animating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SkyEvent;
public class NewCharacterPage : NewCharacterPageDetail
{
    /// <summary>
    /// Horizontal spacing between adjacent carousel textures, and the x beyond which MoveDirection
    /// wraps a texture to the far side; a neighbour sits at x = ±230 and a texture two IDs away at
    /// ±460.
    /// </summary>
    private const float TextureClip = 230f;

    /// <summary>
    /// Product ID looked up in ProductInfoConfigDic both for the one-key upgrade purchase and for
    /// its button label.
    /// </summary>
    private const int ONE_KEY_UPGRADE_PRODUCT_ID = 40028;
    [SerializeField]
    private CharacterPropertyItem m_kSourceItem;
    [SerializeField]
    private UIGrid m_kGrid;
    /// <summary>
    /// Read only by the float overload of lerpToMove, which drives grayScaleAmount.y.
    /// </summary>
    CameraRenderTexture cameraRendterTexture;
    /// <summary>
    /// Rows built in Init in ascending CharaacterPropIndex order; refreshed with the centred
    /// character ID.
    /// </summary>
    private List<CharacterPropertyItem> m_arrCharacterPropertyItems;
    /// <summary>
    /// Every GameObject returned by RenderTextureMgr while the page is shown; OnDisable recycles
    /// the models under them and then clears the list.
    /// </summary>
    List<GameObject> RenderBoxList = new List<GameObject>();
    /// <summary>
    /// Model controllers searched by Config.ID to find the centred character for animator triggers;
    /// Open adds the player's own model first.
    /// </summary>
    List<CharacterModelController> CharacterList = new List<CharacterModelController>();

    /// <summary>
    /// Character ID to carousel texture; the saved selection maps to UITexture_Texture1 and every
    /// other ID to a clone. Filled in OnPlayerTextureMoveFinished and cleared in ClearObj.
    /// </summary>
    Dictionary<int, UITexture> CharacterImageDic = new Dictionary<int, UITexture>();

    /// <summary>
    /// Written by GetTextureTagetPos and read by lerpToMoveCharacterImg as each texture's end
    /// position.
    /// </summary>
    Dictionary<UITexture, Vector3> CharacterImageTargetPosDic = new Dictionary<UITexture, Vector3>();

    TweenScale SelectButtonAnim;

    TweenScale OneKeyButtonAnim;

    TweenScale UnlockButtonAnim;

    UITexture CenterTextures;

    /// <summary>
    /// Screen positions captured on press and release of the background, compared in
    /// OnPressCharacterSelectBg to detect a swipe.
    /// </summary>
    Vector3 MouseDownPos, MouseUpPos;
    /// <summary>
    /// ID of the character in the middle of the carousel; buttons, labels, property rows and
    /// analytics all use it.
    /// </summary>
    int CenterCharacterID;
    /// <summary>
    /// Set true only when lerpToMoveCharacterImg finishes, so swipes and page buttons are ignored
    /// before the carousel exists and during each slide.
    /// </summary>
    private bool canTouchMove = false;

    /// <summary>
    /// The "AlreadySelect" marker last shown; Close hides it.
    /// </summary>
    private Transform curAlreadySelect;
    /// <summary>
    /// Clones only, without UITexture_Texture1; ClearObj destroys each of them.
    /// </summary>
    List<UITexture> textureList = new List<UITexture>();

    /// <summary>
    /// Camera local pose captured in Init; Close lerps back to it.
    /// </summary>
    protected Vector3 CameraFrom;

    protected Vector3 CameraFromEgule;

    /// <summary>
    /// Init overwrites this and CamerTOEgule before any use, so these initial values are never
    /// read.
    /// </summary>
    protected Vector3 CamerTO = new Vector3(-2.267f, 0.603f, 11.28f);

    protected Vector3 CamerTOEgule = new Vector3(-0.94f, 72, -0.275f);

    /// <summary>
    /// Keeps the next-day reward popup to at most one showing per page instance.
    /// </summary>
    private bool bHasShowMorrowPop = false;
    public NewCharacterPage() : base()
    {

    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.ShowTopShopUI;
        }
    }
    public override void Init()
    {
        base.Init();
        // Each of the three buttons needs a child named "Image" carrying a TweenScale;
        // UpdateScreen replays it whenever it shows that button.
        SelectButtonAnim = UIButton_SelectButton.transform.FindChild("Image").GetComponent<TweenScale>();
        OneKeyButtonAnim = UIButton_OneKeyUpgrade.transform.FindChild("Image").GetComponent<TweenScale>();
        UnlockButtonAnim = UIButton_UnlockButton.transform.FindChild("Image").GetComponent<TweenScale>();
        // The pose is read at Init time, so Close returns the camera to wherever it was when the
        // page was first initialised.
        cameraRendterTexture = SingletonOnAwake<CameraController>.Instance.gameObject.GetComponent<CameraRenderTexture>();
        CameraFrom = SingletonOnAwake<CameraController>.Instance.transform.localPosition;
		CameraFromEgule = SingletonOnAwake<CameraController>.Instance.transform.localEulerAngles;
        CamerTO = new Vector3(-3.45f,2.8f,22.51f);
        CamerTOEgule = new Vector3(24.8f,90.4f,0f);

        // Only configs with a non-zero CharaacterPropIndex are character properties; the same
        // filter picks what OnClickOneKeyUpgrade maxes out.
        List<Cfg_PropConfig> arrCharacterPropertyConfig = new List<Cfg_PropConfig>();
        for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
        {
            if (ConfigData.Instance.PropConfigList[i].CharaacterPropIndex != 0)
            {
                arrCharacterPropertyConfig.Add(ConfigData.Instance.PropConfigList[i]);
            }
        }

        // Ascending by index, e.g. indices 3, 1, 2 give rows 1, 2, 3.
        arrCharacterPropertyConfig.Sort((x, y) => x.CharaacterPropIndex - y.CharaacterPropIndex);
        // Hidden so that only the clones show in the grid.
        NGUITools.SetActive(m_kSourceItem.gameObject, false);
        m_arrCharacterPropertyItems = new List<CharacterPropertyItem>();
        for (int i = 0; i < arrCharacterPropertyConfig.Count; i++)
        {
            GameObject kGo = NGUITools.AddChild(m_kGrid.gameObject, m_kSourceItem.gameObject);
            NGUITools.SetActive(kGo, true);
            CharacterPropertyItem kInfoItem = kGo.GetComponent<CharacterPropertyItem>();
            kInfoItem.InitProperty(arrCharacterPropertyConfig[i]);
            m_arrCharacterPropertyItems.Add(kInfoItem);
        }

        // Lays the newly added rows out in the grid.
        this.m_kGrid.Reposition();



        // Press, not click, so both press and release reach the handler for swipe detection.
        AddUIPressEvent(UISprite_CharacterSelectBg.gameObject, OnPressCharacterSelectBg);

        AddUIClickEvent(UIButton_LeftPageButton.gameObject, OnLeftPageButtonClick);

        AddUIClickEvent(UIButton_RightPageButton.gameObject, OnRightPageButtonClick);

        AddUIClickEvent(UIButton_SelectButton.gameObject, OnClickActiveButtonClick);

        AddUIClickEvent(UIButton_OneKeyUpgrade.gameObject,OnClickOneKeyUpgrade);

        AddUIClickEvent(UIButton_UnlockButton.gameObject, OnClickBuyButtonClick);


        

    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        // The callback runs after the base open completes and checks whether the next login-day
        // reward is a character.
        base.Open(bShowOpenAnimation,()=>{
            if(kOnOpenSuccess != null)
                kOnOpenSuccess();
            // loginDay is used directly as an index into mSignconf, so the length check guards the
            // lookup; canGet must be 0 as well.
            int loginCount = NewSignNet.signInfo.mSignData.loginDay;
            if(!bHasShowMorrowPop && loginCount < NewSignNet.signInfo.mSignData.mSignconf.Length && NewSignNet.signInfo.mSignData.canGet == 0)
            {
                var mSignData = NewSignNet.signInfo.mSignData.mSignconf[loginCount];
                Cfg_ItemConfig config = null;
                // An unknown reward ID is only logged; config stays null and no popup appears.
                if(!ConfigData.Instance.ItemConfigDic.TryGetValue(mSignData.reward,out config))
                {
                    SkyNet.SkyNetDebugLog("NewCharacterPage Noknow reward id = " +  mSignData.reward);
                }
                if (config != null && config.ItemType == PLAYER_ITEM_TYPE.Character)
                {
                    // The popup only opens for rewards whose item type is Character.
                    UIManager.Pop(UIPop.MorrowPop, () =>
                    {
                        UIManager.Get<MorrowPop>(UIPop.MorrowPop).OnOpen(mSignData);
                    });
                    bHasShowMorrowPop = true;
                }

            }
        });
        UITexture_PlayerHightLight.gameObject.SetActive(true);
        // Starts centred on the saved selection; the carousel is empty here, so UpdateScreen only
        // sets buttons, labels and rows.
        CenterCharacterID = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        UpdateScreen();
        // Touch stays off until OnPlayerTextureMoveFinished builds the carousel and its first
        // slide finishes.
        canTouchMove = false;
        UITexture_Texture1.gameObject.SetActive(true);
        UITexture_Texture1.transform.localScale = Vector3.one;
        // The texture's intro tween finishing is what triggers building the carousel; ClearObj
        // clears this callback so reopening does not add a second one.
        UITexture_Texture1.GetComponent<TweenPosition>().AddOnFinished(OnPlayerTextureMoveFinished);
        // Camera moves to the showcase pose over 0.3 s while the UI opens.
        StartCoroutine(lerpToMove(CameraFrom, CamerTO, CameraFromEgule, CamerTOEgule, 0.3f));


        //设置渲染3D模型、取留主角，其他的渲染
        foreach (Transform trans in PlayerController.Instance.mCharacterAnimModel.GetComponentsInChildren<Transform>())
        {
            // ClearObj and OnDisable put the model back on layer 13.
            trans.gameObject.layer = 27;
        }

        // Renders the player's live model into UITexture_Texture1; stored in RenderBoxList for
        // cleanup.
        GameObject Player1Texture = ISingleton<RenderTextureMgr>.Instance.CreateTexture(UITexture_Texture1,PlayerController.Instance.gameObject,Vector3.one,new Vector3(0,90,0),new Vector3(0,1,0),CenterCharacterID);
        RenderBoxList.Add(Player1Texture);

        // Added so UpdateScreen and OnUpgradeCharacter can animate the player's model when it is
        // centred.
        CharacterList.Add(PlayerController.Instance.mCharacterAnimModel.mChacheModelGo);

        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_12_01, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);

        // Close unregisters this, so each Open must be paired with a Close.
        EventDispatcher.GameWorld.Regist("UPGRADE_CHARACTER", OnUpgradeCharacter);
    }

    public override void Close(bool bShowCloseAnimation, System.Action kOnCloseSuccess)
    {
        // Runs first, while CenterCharacterID still holds the last viewed character, which
        // ClearObj compares with the saved selection.
        ClearObj();
        this.UIButton_OneKeyUpgrade.gameObject.SetActive(false);
        this.UIButton_SelectButton.gameObject.SetActive(false);
        this.UIButton_UnlockButton.gameObject.SetActive(false);
        this.UITexture_PlayerHightLight.gameObject.SetActive(false);
        if (curAlreadySelect)
        {
            curAlreadySelect.gameObject.SetActive(false);
        }
        // Reverses the Open camera move over the same 0.3 s.
        StartCoroutine(lerpToMove(CamerTO, CameraFrom, CamerTOEgule, CameraFromEgule, 0.3f));

        EventDispatcher.GameWorld.UnRegist("UPGRADE_CHARACTER", OnUpgradeCharacter);

        base.Close(bShowCloseAnimation, kOnCloseSuccess);
    }

    /// <summary>
    /// Plays the centred model's UI animation with threshold 0, then shows the effect and plays
    /// each particle system under it, inactive ones included. Called by the "UPGRADE_CHARACTER"
    /// event and directly after a one-key upgrade; returns null for the dispatcher.
    /// </summary>
    private object OnUpgradeCharacter(params object[] objs)
    {
        CharacterModelController character = null;
        for (int i = 0; i < CharacterList.Count; i++)
        {
            if (CharacterList[i].Config.ID == CenterCharacterID)
            {
                character = CharacterList[i];
                break;
            }
        }

        if (character != null)
        {
            character.SetFloat(CHARACTER_ANIMATOR_PARAMETER.UIAniThresholds, 0f);
            character.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TUIAnimation);
        }

        NGUITools.SetActive(EffecGenerator_EffectGenerator.EfectTran.gameObject, true);

        foreach (ParticleSystem kPar in EffecGenerator_EffectGenerator.EfectTran.GetComponentsInChildren<ParticleSystem>(true))
        {
            kPar.Play();
        }

        return null;
    }

    void OnClickBuyButtonClick()
    {
        DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.UnLockCharacter, CenterCharacterID.ToString());
        // The screen refreshes and the success click is logged only when the unlock succeeds;
        // failure changes nothing here.
        CharacterUtil.RequestUnLockCharacter(CenterCharacterID, FlowReason.BuyCharacter, (bool success) =>
        {
            if (success)
            {
                UpdateScreen();
                DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.UnLockCharacterSuccess, CenterCharacterID.ToString());
            }
        }, COMMERCIAL_BUY_SCENE.Character_Page_BuyCharacter);
    }

    void OnClickActiveButtonClick()
    {
        // Locked characters cannot be selected; after saving, UpdateScreen shows the selected
        // state and moves the AlreadySelect marker.
        if (CharacterUtil.IsCharacterUnLocked(CenterCharacterID))
        {
            GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId = CenterCharacterID;
            GDM.getSaveAbleData<CharacterSaveData>().Save();
            UpdateScreen();
            DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.SelectCharacter, CenterCharacterID.ToString());
        }

    }

    void OnClickOneKeyUpgrade()
    {
        DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.ClickMaxLevelCharacter, CenterCharacterID.ToString());
        if (!CharacterUtil.IsCharacterUnLocked(CenterCharacterID))
        {
            // A locked character gets a dialog and no purchase.
            DialogPage.Show(DialogState.Yes, "请先解锁角色", "提示", null, "确定", "取消", true);
            return;
        }
        Cfg_ProductInfoConfig productConfig = null;
        // Without this product in the config, the click only logs analytics.
        if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(ONE_KEY_UPGRADE_PRODUCT_ID, out productConfig))
        {
            PurchaseUtil.PurchaseProduct(productConfig, (bool success) =>
            {
                if (success)
                {
                    // Raises every character property (non-zero CharaacterPropIndex) of the
                    // centred character to max, then plays the upgrade effect and refreshes.
                    for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
                    {
                        if (ConfigData.Instance.PropConfigList[i].CharaacterPropIndex != 0)
                            CharacterUtil.UpgradeCharacterToMax(CenterCharacterID, ConfigData.Instance.PropConfigList[i].CharaacterPropIndex);
                    }
                    OnUpgradeCharacter();
                    UpdateScreen();
                    DsTrack.Click(DlogSceneName.CharacterPage, DlogButtonName.MaxLevelCharacterSuccess, CenterCharacterID.ToString());
                }
                else
                {
                    // On a failed purchase this only logs an error.
                    Debug.LogError("没有一键满级的计费点 ");
                }
            }, "", COMMERCIAL_BUY_SCENE.Character_Page_MaxLevel, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers), false, false);
        }
    }

    void OnLeftPageButtonClick()
    {
        if (!canTouchMove)
            return;
        // Direction 0 increases CenterCharacterID.
        MoveDirection(0);
    }


    void OnRightPageButtonClick(GameObject go)
    {
        if (!canTouchMove)
            return;
        // Direction 1 decreases CenterCharacterID; unlike the left handler, this one takes the
        // clicked GameObject.
        MoveDirection(1);
    }

    void UpdateScreen()
    {
        Cfg_ProductInfoConfig productConfig1 = null;
        if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(ONE_KEY_UPGRADE_PRODUCT_ID, out productConfig1))
        {
            // Default label is the config price; a server common-config entry with this product ID
            // replaces it, and the last match wins.
            UILabel_OneKeyUpgradeLabel.text = productConfig1.CostPrice + "元\n一键满级";
            var unLockSetting = SingleTon<ServerConfig>.Instance.GetCommonConfig((int)CHANNEL_SERVER_INTERACTION.PLATFORM_PRODUCT_INTERACITON);
            if (unLockSetting != null)
            {
                for (int i = 0; i < unLockSetting.Length; i++)
                {
                    if (unLockSetting[i].productID == ONE_KEY_UPGRADE_PRODUCT_ID.ToString())
                    {
                        UILabel_OneKeyUpgradeLabel.text = unLockSetting[i].desc;
                    }
                }
            }
        }
        // All three buttons and the effect start hidden; the branches below show exactly one
        // button.
        this.UIButton_OneKeyUpgrade.gameObject.SetActive(false);
        this.UIButton_UnlockButton.gameObject.SetActive(false);
        this.UIButton_SelectButton.gameObject.SetActive(false);
        NGUITools.SetActive(EffecGenerator_EffectGenerator.EfectTran.gameObject, false);
        // The indexer requires CenterCharacterID to exist in CharacterConfigDic and throws
        // otherwise.
        Cfg_CharacterConfig characterConfig = ConfigData.Instance.CharacterConfigDic[CenterCharacterID];
        ConfigData.Instance.CharacterConfigDic.TryGetValue(CenterCharacterID,out characterConfig);
        UILabel_CharacterName.text = characterConfig.Name;
        CharacterModelController curCharacter = null;
        for (int i = 0; i < CharacterList.Count; i++)
        {
            if (CharacterList[i].Config.ID == CenterCharacterID)
            {
                curCharacter = CharacterList[i];
                break;
            }
        }
        // Unlocked and selected: a disabled Select button when all properties are max, otherwise
        // One-key Upgrade. Unlocked but not selected: an enabled Select button. Locked: Unlock.
        // The animator threshold is 0 for the selected character and 1 for an unselected one.
        if (CharacterUtil.IsCharacterUnLocked(CenterCharacterID))
        {
            if (GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId == CenterCharacterID)
            {
                if (CharacterUtil.IsAllPropertyMaxLevel(CenterCharacterID))
                {
                    this.UIButton_SelectButton.gameObject.SetActive(true);
                    SelectButtonAnim.ResetToBeginning();
                    SelectButtonAnim.PlayForward(true);
                    this.UIButton_SelectButton.isEnabled = false;
                    this.UILabel_SelectLabel.text = "已选";
                }
                else
                {
                    this.UIButton_OneKeyUpgrade.gameObject.SetActive(true);
                    OneKeyButtonAnim.ResetToBeginning();
                    OneKeyButtonAnim.PlayForward(true);
                }
                if (curCharacter != null)
                {
                    curCharacter.SetFloat(CHARACTER_ANIMATOR_PARAMETER.UIAniThresholds, 0f);
                    curCharacter.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TUIAnimation);
                }
            }
            else
            {
                this.UIButton_SelectButton.gameObject.SetActive(true);
                SelectButtonAnim.ResetToBeginning();
                SelectButtonAnim.PlayForward(true);
                this.UIButton_SelectButton.isEnabled = true;
                this.UILabel_SelectLabel.text = "选择";

                if (curCharacter != null)
                {
                    curCharacter.SetFloat(CHARACTER_ANIMATOR_PARAMETER.UIAniThresholds, 1f);
                    curCharacter.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TUIAnimation);
                }
            }
        }
        else
        {
            this.UIButton_UnlockButton.gameObject.SetActive(true);
            UnlockButtonAnim.ResetToBeginning();
            UnlockButtonAnim.PlayForward(true);
            if(characterConfig != null){
                // RMB characters show a price label from the product whose ID is UnLockValue;
                // other currencies show a sprite named after the currency type and UnLockValue as
                // the amount.
                if(characterConfig.UnLockType == CurrencyType.RMB){
                    this.UILabel_RMBUnlockLabel.gameObject.SetActive(true);
                    this.UILabel_UnlockCost.gameObject.SetActive(false);
                    this.UISprite_CostItem.gameObject.SetActive(false);
                    Cfg_ProductInfoConfig productConfig;
                    if(ConfigData.Instance.ProductInfoConfigDic.TryGetValue(characterConfig.UnLockValue,out productConfig)){
                        this.UILabel_RMBUnlockLabel.text = "人物召唤\n" + productConfig.CostPrice + "元购买";
                        // Logs an exposure event each time a locked RMB character is shown.
                        DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), COMMERCIAL_BUY_SCENE.Character_Page_BuyCharacter.ToString(),productConfig.ID.ToString(),productConfig.CostPrice.ToString());
                    }else{
                        Debug.LogError("人民币购买的角色表配置的UnLockValue需要是ProductConfigId");
                        // Fixed fallback text, used when UnLockValue is not a product ID.
                        this.UILabel_RMBUnlockLabel.text = "人物召唤\n28元购买";
                    }
                }else{
                    this.UILabel_RMBUnlockLabel.gameObject.SetActive(false);
                    this.UILabel_UnlockCost.gameObject.SetActive(true);
                    this.UISprite_CostItem.gameObject.SetActive(true);
                    this.UISprite_CostItem.spriteName = characterConfig.UnLockType.ToString();
                    this.UILabel_UnlockCost.text = characterConfig.UnLockValue.ToString();
                }
            }
        }

        foreach (var pair in CharacterImageDic)
        {
            // Each carousel texture must have an "AlreadySelect" child; only the saved selection's
            // marker is shown.
            Transform alreadySelectTran = pair.Value.transform.FindChild("AlreadySelect");
            if (GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId == pair.Key)
            {
                alreadySelectTran.gameObject.SetActive(true);
                curAlreadySelect = alreadySelectTran;
            }
            else
            {
                alreadySelectTran.gameObject.SetActive(false);
            }
        }

        // The cover sprite marks a locked centred character.
        if (CharacterUtil.IsCharacterUnLocked(CenterCharacterID))
        {
            this.UISprite_Cover.gameObject.SetActive(false);
        }
        else
        {
            this.UISprite_Cover.gameObject.SetActive(true);
        }

        for (int i = 0; i < m_arrCharacterPropertyItems.Count; i++)
        {
            m_arrCharacterPropertyItems[i].OnUpdateInfo(CenterCharacterID);
        }
    }

    /// <summary>
    /// Before the centre moves, textures at least two IDs from the centre that sit past the edge on
    /// the trailing side jump a full ring width to the other side. With 7 configs, a texture at x =
    /// -460 moves to -460 + 1610 = 1150, so it slides in from the right.
    /// </summary>
    private void MoveDirection(int direction)
    {
        if (direction == 0)
        {
            foreach (var pair in CharacterImageDic)
            {
                if (Mathf.Abs(pair.Key - CenterCharacterID) >= 2)
                {
                    Vector3 textrueVector3 = pair.Value.transform.localPosition;
                    if (textrueVector3.x < -TextureClip)
                    {
                        textrueVector3.x += TextureClip * ConfigData.Instance.CharacterConfigList.Count;
                        pair.Value.transform.localPosition = textrueVector3;
                    }
                }
            }
            // Direction 0 increments the centre ID.
            CenterCharacterID += 1;
        }
        else
        {
            foreach (var pair in CharacterImageDic)
            {
                if (Mathf.Abs(pair.Key - CenterCharacterID) >= 2)
                {
                    Vector3 textrueVector3 = pair.Value.transform.localPosition;
                    if (textrueVector3.x > TextureClip)
                    {
                        textrueVector3.x -= TextureClip * ConfigData.Instance.CharacterConfigList.Count;
                        pair.Value.transform.localPosition = textrueVector3;
                    }
                }
            }

            CenterCharacterID -= 1;
        }
        // Centre IDs wrap within 60001–60007 (below the lower bound becomes the upper, above the
        // upper becomes the lower).
        if (CenterCharacterID < 60001)
        {
            CenterCharacterID = 60007;
        }
        if (CenterCharacterID > 60007)
        {
            CenterCharacterID = 60001;
        }
        UpdateScreen();
        // Targets are recomputed around the new centre; direction decides which side distant
        // textures go to.
        GetTextureTagetPos(CenterCharacterID, TextureClip, false, direction);

        for (int i = 0; i < m_arrCharacterPropertyItems.Count; i++)
        {
            m_arrCharacterPropertyItems[i].OnUpdateInfo(CenterCharacterID);
        }
        // Started by name with a 0.3 s duration; this slide re-enables touch when it ends.
        StartCoroutine("lerpToMoveCharacterImg", 0.3f);
    }

    void OnPressCharacterSelectBg(bool press)
    {
        if (!canTouchMove)
            return;
        if (press)
        {
            MouseDownPos = Input.mousePosition;
        }
        else
        {
            MouseUpPos = Input.mousePosition;
            float pos = MouseUpPos.x - MouseDownPos.x;
            // A drag of more than 30 px to the left moves direction 0, more than 30 px to the
            // right direction 1; shorter drags do nothing.
            if (pos < -30) //right to left
            {
                MoveDirection(0);
            }
            else if (pos > 30)
            {
                MoveDirection(1);
            }
            else {
                return;
            }
        }

    }



    /// <summary>
    /// Slides every texture from its current position to its target over duration seconds, scaling
    /// it by distance from centre, then snaps all of them to their targets and re-enables touch.
    /// </summary>
    public IEnumerator lerpToMoveCharacterImg(float duration)
    {
        canTouchMove = false;
        float startTime = Time.time;
        float passTime = 0f;
        // Start positions are snapshotted once so every frame interpolates from the same origin.
        Dictionary<UITexture, Vector3> StartPosDic = new Dictionary<UITexture,Vector3>();
        foreach (KeyValuePair<UITexture, Vector3> kp in CharacterImageTargetPosDic)
        {
            StartPosDic.Add(kp.Key, kp.Key.transform.localPosition);
        }
        while (passTime <= duration)
        {
            passTime = Time.time - startTime;
            float rate = passTime / duration;
            foreach (KeyValuePair<UITexture, Vector3> kp in CharacterImageTargetPosDic)
            {
                Vector3 sPos = StartPosDic[kp.Key];
                // Only textures whose start and target x share a sign (or one is 0) are animated;
                // a texture crossing the centre stays put and jumps to its target in the final
                // loop.
                if (sPos.x * kp.Value.x >= 0)
                {
                    // Vector3.Lerp clamps rate to 1, so the last frame, where passTime can exceed
                    // duration, still lands on the target.
                    kp.Key.transform.localPosition = Vector3.Lerp(StartPosDic[kp.Key], kp.Value, rate);
                    // Scale falls linearly from 1 at x = 0 to 0.6 at |x| = 230, and clamps at 0.6
                    // beyond; x = 115 gives 0.8.
                    float scale = 1 - Mathf.Abs(0.4f / 230f * kp.Key.transform.localPosition.x);
                    scale = Mathf.Clamp(scale, 0.6f, 1f);
                    kp.Key.transform.localScale = new Vector3(scale, scale, scale);
                }
            }
            yield return null;
        }
        foreach (KeyValuePair<UITexture, Vector3> kp in CharacterImageTargetPosDic)
        {
            kp.Key.transform.localPosition = kp.Value;
            float scale = 1 - Mathf.Abs(0.4f / 230f * kp.Key.transform.localPosition.x);
            scale = Mathf.Clamp(scale, 0.6f, 1f);
            kp.Key.transform.localScale = new Vector3(scale, scale, scale);
        }
        canTouchMove = true;
    }

    public void OnPlayerTextureMoveFinished()
    {
        // Runs when UITexture_Texture1's intro TweenPosition ends; it becomes the saved
        // selection's slot and is reparented beside the clones.
        UITexture_Texture1.transform.parent = UIAnchor_Anchor_Top.transform;
        curAlreadySelect = UITexture_Texture1.transform.FindChild("AlreadySelect");
        curAlreadySelect.gameObject.SetActive(true);
        CharacterImageDic.Clear();
        textureList.Clear();
        CharacterImageDic.Add(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, UITexture_Texture1);
        for (int i = 0; i < ConfigData.Instance.CharacterConfigList.Count; i++)
        {
            // Clones are made for every configured character except the saved selection, which
            // already uses UITexture_Texture1.
            if (ConfigData.Instance.CharacterConfigList[i].ID != GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId)
            {
                GameObject textureGO = NGUIUtils.AddChild(UIAnchor_Anchor_Top.gameObject, UITexture_Texture1.gameObject);
                Transform alreadySelectTran = textureGO.transform.FindChild("AlreadySelect");
                alreadySelectTran.gameObject.SetActive(false);
                // Clones start at x = 0 at the original texture's height; GetTextureTagetPos then
                // spreads them out.
                textureGO.transform.localPosition = new Vector3(0f, UITexture_Texture1.transform.localPosition.y, 0);
                textureGO.name = "Texture" + i;
                UITexture texture = textureGO.GetComponent<UITexture>();
                textureList.Add(texture);
                CharacterImageDic.Add(ConfigData.Instance.CharacterConfigList[i].ID, texture);
                TweenPosition tp = textureGO.GetComponent<TweenPosition>();
                // The copied TweenPosition is removed from each clone, so only the original
                // texture keeps its intro tween and its finished callback.
                if (tp)
                {
                    Destroy(tp);
                }
                CharacterModelController tempCharacter;
                // Renders that character's model into the clone; both the box and its controller
                // are kept for lookup and cleanup.
                GameObject CharacterTextureGo = ISingleton<RenderTextureMgr>.Instance.CreateCharacterTexture(texture, ConfigData.Instance.CharacterConfigList[i].ID,
          new Vector3(1.7f, 1.7f, 1.7f), Vector3.zero, new Vector3(0, -1, 0),out tempCharacter);
                RenderBoxList.Add(CharacterTextureGo);
                CharacterList.Add(tempCharacter);
            }
        }
        // First places every texture immediately at a wider 450 spacing, then computes 230-spaced
        // targets; the 1 s slide pulls them inward, e.g. a neighbour from 450 to 230.
        GetTextureTagetPos(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, 450, true);
        GetTextureTagetPos(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, TextureClip, false);
        StartCoroutine("lerpToMoveCharacterImg", 1f);
    }

    /// <summary>
    /// Sets CenterCharacterID and writes each texture's target x. Direct neighbours go to
    /// ±textureClip. Textures whose ID distance exceeds count − 2 wrap to the opposite side: with 7
    /// configs and centre 60001, ID 60007 gets 6·230 − 7·230 = −230, the left neighbour. All others
    /// go left for direction 0 and right otherwise, at distance times textureClip. With SetPos, the
    /// texture is moved and scaled there at once.
    /// </summary>
    private void GetTextureTagetPos(int centerCharacterID, float textureClip, bool SetPos = false, int direction = 0)
    {
        CenterCharacterID = centerCharacterID;
        CharacterImageTargetPosDic.Clear();
        foreach (var pair in CharacterImageDic)
        {
            Vector3 textrueVector3 = pair.Value.transform.localPosition;
            if (Mathf.Abs(pair.Key - centerCharacterID) == 1)
            {
                textrueVector3.x = (pair.Key - centerCharacterID) * textureClip;
            }
            else if (Mathf.Abs(pair.Key - centerCharacterID) > ConfigData.Instance.CharacterConfigList.Count - 2)
            {
                if (pair.Key > centerCharacterID)
                {
                    textrueVector3.x = (pair.Key - centerCharacterID) * textureClip - ConfigData.Instance.CharacterConfigList.Count * textureClip;
                }
                else
                {
                    textrueVector3.x = (pair.Key - centerCharacterID) * textureClip + ConfigData.Instance.CharacterConfigList.Count * textureClip;
                }
            }
            else if (direction == 0)
            {
                textrueVector3.x = -Mathf.Abs(pair.Key - centerCharacterID) * textureClip;
            }
            else
            {
                textrueVector3.x = Mathf.Abs(pair.Key - centerCharacterID) * textureClip;
            }
            if (SetPos)
            {
                pair.Value.transform.localPosition = textrueVector3;
                float scale = 1 - Mathf.Abs(0.4f / textureClip * textrueVector3.x);
                scale = Mathf.Clamp(scale, 0.6f, 1f);
                pair.Value.transform.localScale = new Vector3(scale, scale, scale);
            }

            CharacterImageTargetPosDic.Add(pair.Value, textrueVector3);
        }

    }



    /// <summary>
    /// Lerps the camera's local position and Euler angles component-wise; the clamped Lerp on the
    /// final frame leaves it at the end pose.
    /// </summary>
    public IEnumerator lerpToMove(Vector3 startPos, Vector3 endPos, Vector3 startRotate, Vector3 endRotate, float duration)
    {
        float startTime = Time.time;
        float passTime = 0f;
        while (passTime <= duration)
        {
            passTime = Time.time - startTime;
            float rate = passTime / duration;
            SingletonOnAwake<CameraController>.Instance.transform.localEulerAngles = Vector3.Lerp(startRotate, endRotate, rate);
            SingletonOnAwake<CameraController>.Instance.transform.localPosition = Vector3.Lerp(startPos, endPos, rate);
            yield return null;
        }
    }

    /// <summary>
    /// Lerps the render texture's grayScaleAmount.y and sets it to toY at the end.
    /// </summary>
    public IEnumerator lerpToMove(float startY, float toY, float duration)
    {
        float startTime = Time.time;
        float passTime = 0f;
        while (passTime <= duration)
        {
            passTime = Time.time - startTime;
            float rate = passTime / duration;
            cameraRendterTexture.grayScaleAmount.y = Mathf.Lerp(startY, toY, rate);
            yield return null;
        }
        cameraRendterTexture.grayScaleAmount.y = toY;
    }

    void ClearObj()
    {
        // If the viewed character differs from the saved selection, the player model is switched
        // back to the saved one and returned to layer 13.
        if (CenterCharacterID != GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId)
        {
            UITexture_Texture1.gameObject.SetActive(false);
            PlayerController.Instance.SetCharacterModel(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, false);
            //恢复主角层数
            if(PlayerController.Instance.mCharacterAnimModel) NGUITools.SetLayer(PlayerController.Instance.mCharacterAnimModel.gameObject, 13);
        }
        // Reparents and rescales the original texture, then renders the centred character into it;
        // the new box joins RenderBoxList for OnDisable.
        UITexture_Texture1.transform.parent = UIAnchor_Anchor_Top.transform;
        UITexture_Texture1.transform.localScale = Vector3.one;
        CharacterModelController tempCC;
        RenderBoxList.Add(ISingleton<RenderTextureMgr>.Instance.CreateCharacterTexture(this.UITexture_Texture1,
            CenterCharacterID, new Vector3(1.7f, 1.7f, 1.7f), Vector3.zero, new Vector3(0, -1, 0),out tempCC));
        // Clears the intro tween's finished callbacks so the next Open adds
        // OnPlayerTextureMoveFinished only once.
        UITexture_Texture1.GetComponent<TweenPosition>().onFinished.Clear();
        CharacterImageDic.Clear();
        CharacterImageTargetPosDic.Clear();
        for (int i = 0; i < textureList.Count; i++)
        {
            // Clones are destroyed immediately so none linger if the page reopens in the same
            // frame.
            DestroyImmediate(textureList[i].gameObject);
        }
        textureList.Clear();

    }


    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        // The back button also opens MainPage.
        UIManager.Open(UIPage.MainPage, null);
    }

    /// <summary>
    /// Unity calls this when the page object or component is disabled. It returns each rendered
    /// character model to CharacterPreLoader, deletes every child under RenderTextureMgr, empties
    /// both lists and puts the player model back on layer 13.
    /// </summary>
    public void OnDisable()
    {
        for (int i = 0; i < RenderBoxList.Count; i++)
        {
            if (RenderBoxList[i] != null)
            {
                CharacterModelController ccMC = RenderBoxList[i].GetComponentInChildren<CharacterModelController>();
                if (ccMC)
                {
                    CharacterPreLoader.Instance.RecycleElfModel(ccMC);
                }
            }
        }
        //清理一次性FBX展示的节点
        NGUIUtils.RemoveAllChild(ISingleton<RenderTextureMgr>.Instance.gameObject);
        RenderBoxList.Clear();
        CharacterList.Clear();

        if(PlayerController.Instance.mCharacterAnimModel) NGUITools.SetLayer(PlayerController.Instance.mCharacterAnimModel.gameObject, 13);

    }
}
