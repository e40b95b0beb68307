/*
 * Shows the reward popup for one sign-in day. OnOpen takes a Signconf, clears whatever the
 * previous open built, replays a showcase effect and titles the popup with the day. A rewardType
 * of 2 builds a mystery box with one row per reward item. Any other reward id is looked up as an
 * item and shown in one of three ways: a character model with stars, a pet model with stars, or an
 * item prefab with a count label. The back, claim and Escape paths all close the popup and differ
 * only in the click event they record. Close destroys the reward rows and, when the main page is
 * active, hands the show order to the sign-in type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 次日登录领取
/// </summary>
public class MorrowPop : MorrowPopDetail
{
    #region EditableInspector
    /// <summary>
    /// 模型显示位置
    /// </summary>
    [SerializeField]
    Transform ModelTrans;

    /// <summary>
    /// 宝箱位置
    /// </summary>
    [SerializeField]
    Transform BoxTrans;

    /// <summary>
    /// 兑换券位置
    /// </summary>
    [SerializeField]
    Transform ExchangeTrans;

    /// <summary>
    /// 金钱豆位置
    /// </summary>
    [SerializeField]
    Transform ItemTrans;

    /// <summary>
    /// GainItem
    /// </summary>
    List<GainItem> GainItemList = new List<GainItem>();

    /// <summary>
    /// 星星
    /// </summary>
    [SerializeField]
    UISprite[] Stars;

    /// <summary>
    /// 星星父类
    /// </summary>
    [SerializeField]
    GameObject StarRoot;
    #endregion

    /// <summary>
    /// 本模块的界面设置
    /// </summary>
    public override int BaseUISettingState
    {
        get
        {
            // The two flags are combined bitwise, so the popup gets both a black mask behind it
            // and a box collider.
            return (int)BASE_UI_SETTING_STATE.UseBlackMask
                         | (int)BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    #region Private
    /// <summary>
    /// 角色Model
    /// </summary>
    CharacterModelController mCharacterModelGo;

    /// <summary>
    /// 宠物Model
    /// </summary>
    NewPetModelController mPetModelGo;

    /// <summary>
    /// 宝箱Model
    /// </summary>
    MysteryBoxController mBoxController;

    /// <summary>
    /// 物品Model
    /// </summary>
    GameObject mItemGo;

    /// <summary>
    /// Effect
    /// </summary>
    Transform effectTrans;

    /// <summary>
    /// 用于显示的数据
    /// </summary>
    Signconf kSignConfig;
    #endregion

    /// <summary>
    /// 打开界面
    /// </summary>
    public void OnOpen(Signconf kSignConfig)
    {
        //数据初始化
        this.kSignConfig = kSignConfig;

        // The effect is created once under ModelTrans and kept in effectTrans; later opens only
        // replay it.
        SetupEffect();
        // Previous models are recycled or destroyed, and the star row and item grid are hidden,
        // before any new content is built, so each reward branch starts from an empty display.
        ReSetState();
        string name = string.Format("第{0}天登录领取", kSignConfig.day);
        UILabel_Title.text = name;
        // A rewardType of 2 makes kSignConfig.reward a reward-table id shown as a box; any other
        // value treats it as an item id.
        if (kSignConfig.rewardType == 2)
        {//宝箱界面
            SetupBoxModel();
        }
        else
        {
            Cfg_ItemConfig kItemConfig = null;
            // An unknown item id is logged and ends the method, leaving the title and effect
            // visible but no model or name.
            if (!ConfigData.Instance.ItemConfigDic.TryGetValue(kSignConfig.reward, out kItemConfig))
            {
                SkyNet.SkyNetDebugLog("MorrowPop Noknow reward id = " + kSignConfig.reward);
                return;
            }
            // Item types outside these five cases leave the model area empty and the name label
            // unchanged.
            switch (kItemConfig.ItemType)
            {
                case PLAYER_ITEM_TYPE.Character://角色
                    SetupCharacter(kItemConfig.ItemValue);
                    break;
                case PLAYER_ITEM_TYPE.Pet://宠物
                    SetupPetModel(kItemConfig.ItemValue);
                    break;
                case PLAYER_ITEM_TYPE.CollectExchange://兑换券
                    // Exchange tickets use their own anchor, while gold and diamonds share
                    // ItemTrans.
                    SetupItemModel(kItemConfig, "Prefabs/Model/Exchange", ExchangeTrans);
                    break;
                case PLAYER_ITEM_TYPE.Gold://钱
                    SetupItemModel(kItemConfig, "Prefabs/Model/Gold", ItemTrans);
                    break;
                case PLAYER_ITEM_TYPE.Diamond://钻石
                    SetupItemModel(kItemConfig, "Prefabs/Model/Diamond", ItemTrans);
                    break;
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Both buttons close the popup; they differ only in the click event recorded.
        AddUIClickEvent(UIButtonScale_BackButton.gameObject, OnBackButtonClick);
        AddUIClickEvent(UISprite_GetBtn.gameObject, OnMorrowGetClick);
    }

    /// <summary>
    /// 设置Effect
    /// </summary>
    void SetupEffect()
    {
        if (effectTrans == null)
        {
            effectTrans = SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.jiemianzhanshi_EF, ModelTrans, 0, default(Vector3), default(Quaternion));
            Transform tempChildTrans = effectTrans.FindChild("GameObject");
            tempChildTrans.localPosition = Vector3.zero;
            tempChildTrans.localRotation = Quaternion.identity;
            tempChildTrans.localScale = Vector3.zero;
        }
        if (effectTrans != null)
        {
            SingletonOnAwake<EffectControl>.Instance.PlayEffect(effectTrans);
        }
    }

    /// <summary>
    /// 设置角色
    /// </summary>
    void SetupCharacter(int characterId)
    {
        // The model is kept in mCharacterModelGo so the next ReSetState can recycle it.
        mCharacterModelGo = CharacterPreLoader.Instance.CreatElfModel(characterId,
                                                                      false,
                                                                      false,
                                                                      ModelTrans.transform,
                                                                      default(Vector3),
                                                                      default(Quaternion),
                                                                      default(Vector3));
	    Cfg_CharacterConfig config = null;
        // Without a character config the model stays, but the name and stars stay as ReSetState
        // left them.
        if (!ConfigData.Instance.CharacterConfigDic.TryGetValue(characterId, out config))
        {
            return;
        }
        UILabel_ItemName.text = config.Name;
        // Quality is doubled because SetupStar halves its input: quality 3 gives 6, shown as three
        // full stars.
        SetupStar(config.Quality * 2);
    }

    /// <summary>
    /// 设置显示的星星
    /// </summary>
    void SetupStar(float starNum)
    {
        // starNum counts half stars, and starNum / 2 stars are shown. When starNum is odd, the
        // last shown star uses the empty sprite. For starNum 5, stars 0 to 2 are active, and star
        // 2 gets the empty sprite since 2.5 - 0.5 equals 2. Any star past the count is hidden.
        StarRoot.SetActive(true);
        for (int i = 0; i < Stars.Length; i++)
        {
            var tempBool = (starNum / 2) > i;
            Stars[i].gameObject.SetActive(tempBool);
            if (tempBool)
            {
                var tempTwoBool = (starNum / 2) - 0.5f == i;
                Stars[i].spriteName = !tempTwoBool ? UISpriteName.UI_pet_star_full : UISpriteName.UI_pet_star_empty;
            }
        }
    }

    /// <summary>
    /// 宠物模型
    /// </summary>
    void SetupPetModel(int petId)
    {
        mPetModelGo = NewPetPreLoader.Instance.CreatPetModel(petId,
                                                          false,
                                                          false,
                                                          ModelTrans.transform,
                                                          default(Vector3),
                                                          default(Quaternion),
                                                          default(Vector3));

        Cfg_PetConfig config = null;
        if (!ConfigData.Instance.PetConfigDic.TryGetValue(petId, out config))
        {
            return;
        }

        UILabel_ItemName.text = config.Name;
        // The pet's Star value is passed without doubling, so it is read in half-star units: a
        // Star of 4 shows two full stars.
        SetupStar(config.Star);
    }

    /// <summary>
    /// 宝箱模型
    /// </summary>
    void SetupBoxModel()
    {
        // The box prefab is kept in mItemGo so the next ReSetState destroys it.
        mItemGo = GameObject.Instantiate(Resources.Load("Prefabs/Model/MysteryBox") as GameObject) as GameObject;
        mItemGo.transform.SetParent(BoxTrans, false);

        Cfg_RewardConfig kRewardConfig = null;
        // If the reward id has no reward config, the box model stays but no name or item rows are
        // shown.
        if (!ConfigData.Instance.RewardConfigDic.TryGetValue(kSignConfig.reward, out kRewardConfig))
        {
            return;
        }
        UILabel_ItemName.text = kRewardConfig.RewardName;
        UIGrid_ItemDialogGrid.gameObject.SetActive(true);

        List<KeyValuePair<int, int>> ItemsData =
            PlayerItemManager.GetItemsListByRewardId(kSignConfig.reward);
        // One row is cloned from the template for each item/count pair. The rows are kept in
        // GainItemList so Close can destroy them.
        for (int index = 0; index < ItemsData.Count; index++)
        {
            GameObject newItem = NGUITools.AddChild(UIGrid_ItemDialogGrid.gameObject, GainItem_ItemDialogGainItem.gameObject);
            GainItem kGainItem = newItem.GetComponent<GainItem>();
            GainItemData param =
                new GainItemData(ItemsData[index].Key, ItemsData[index].Value, index, true);

            kGainItem.Setup(param);
            GainItemList.Add(kGainItem);
        }

        UIGrid_ItemDialogGrid.Reposition();
    }

    /// <summary>
    /// 物品模型
    /// </summary>
    void SetupItemModel(Cfg_ItemConfig kItemConfig, string mPath, Transform mParent)
    {
        mItemGo = GameObject.Instantiate(Resources.Load(mPath) as GameObject) as GameObject;
        mItemGo.transform.SetParent(mParent, false);
        // NGUITools.SetLayer puts the prefab and its children on this popup's layer.
        NGUITools.SetLayer(mItemGo, gameObject.layer);

        // For rewardType 5 the stored count is divided by ten, so a rewardCount of 50 shows as x5.
        // Integer division drops the remainder, so 55 also shows x5.
        int count = kSignConfig.rewardType == 5 ? kSignConfig.rewardCount / 10 : kSignConfig.rewardCount;
        // A rewardCount of 0 or 1 shows the bare item name without a multiplier.
        string tempName = kSignConfig.rewardCount == 0 || kSignConfig.rewardCount == 1 ? kItemConfig.ItemName : kItemConfig.ItemName + "x" + count.ToString();

        UILabel_ItemName.text = tempName;
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        CameraDepth = 100;

        DsTrack.Click(DlogSceneName.MorrowPop, DlogButtonName.open, string.Empty);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="bShowCloseAnimation"></param>
    /// <param name="kOnCloseSuccess"></param>
    public override void Close(bool bShowCloseAnimation, System.Action kOnCloseSuccess)
    {
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
        UIManager.UnPop(this);
        // Reward rows from SetupBoxModel are destroyed and the list emptied here rather than in
        // ReSetState, so box rows never carry into the next open.
        for (uint i = 0; i < GainItemList.Count; i++)
        {
            GameObject.Destroy(GainItemList[(int)i].gameObject);
        }
        GainItemList.Clear();

        // The show order switches to the sign-in type only when the main page is active.
        if (UIManager.IsPageActive(UIPage.MainPage))
        {
            UIShowOrderManager.Instance.SetOrderType(UIOrderType.SignIn);
        }
    }

    /// <summary>
    /// 状态重置
    /// </summary>
    void ReSetState()
    {
        StarRoot.SetActive(false);
        UIGrid_ItemDialogGrid.gameObject.SetActive(false);
        if (mCharacterModelGo != null)
        {
            CharacterPreLoader.Instance.RecycleElfModel(mCharacterModelGo);
        }

        if (mPetModelGo != null)
        {
            NewPetPreLoader.Instance.RecycleElfModel(mPetModelGo);
        }

        if (mBoxController != null)
        {
            GameObject.Destroy(mBoxController.gameObject);
        }

        if (mItemGo != null)
        {
            GameObject.Destroy(mItemGo.gameObject);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void OnBackButtonClick(GameObject go)
    {
        Close(true, null);
        DsTrack.Click(DlogSceneName.MorrowPop, DlogButtonName.MorrowReturn, string.Empty);
    }

    /// <summary>
    /// 领取次日登录奖励
    /// </summary>
    void OnMorrowGetClick(GameObject go)
    {
        // Claiming only closes the popup and records the claim click; this method grants no
        // reward.
        Close(true, null);
        DsTrack.Click(DlogSceneName.MorrowPop, DlogButtonName.GetMorrowPrize, string.Empty);
    }

    /// <summary>
    /// Esc键返回
    /// </summary>
    public override void OnEscape()
    {
        // Escape closes the popup like the back button and records the same return event.
        base.OnEscape();
        Close(true, null);
        DsTrack.Click(DlogSceneName.MorrowPop, DlogButtonName.MorrowReturn, string.Empty);
    }
}
