/*
 * Shows one bar in a column of item bars: either a pre-game item the player can tap to use or buy,
 * or a running prop effect whose fill follows the effect's progress. One of the two InitItem
 * overloads sets the bar up and places it above the grid under the grid's parent. Show then slides
 * it in along X by the animation curve and parents it into the grid before firing the show
 * callback. Close plays the slide backwards, keeping a placeholder with the bar's name in the grid
 * meanwhile, then destroys the placeholder and calls the finish callbacks. Pre-game bars also
 * react to run-distance changes and item updates.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 进度条
/// </summary>
public class EffectProcessItem : EffectProcessItemDetail
{
    //网格
    UIGrid mGrid;
    //临时缓存Tran
    Transform m_kCacheTran;

    //动画曲线
    [SerializeField]
    AnimationCurve m_kScaleCurve;
    [SerializeField]
    float m_dDuration = 0.3f;

    //当前出现的方向
    float m_dDeltaFlag;
    //当前经过的时间
    float m_dCurrentTimeValue;
    //生成的高度
    float m_dGenerateYPos = 500f;
    //minX，maxX
    Vector2 m_vctPosMinAndMax = new Vector2(-400f, 55f);
    //缓存的显示GameObject
    GameObject m_kTempGameObject;
    //非Grid物体的父节点
    Transform m_kUnGridRoot;

    //本条Item对应的道具效果
    BasePropItemEffect m_kPropItemEffect;
    //本条Item对应的道具
    Cfg_ItemConfig m_kPropItemConfig;
    //道具的实际配置(针对一些替换型Item，例如铜钱，ItemValue中保存的是实际的道具ID)
    Cfg_PropConfig m_kPropConfig;

    //当这个Item显示完毕
    System.Action<EffectProcessItem> m_kOnShowEvent;
    //离开的时候
    System.Action<EffectProcessItem> m_kOnFinish;

    // 名字
    static int ProcessItemIndex = 1;


    #region 按钮初始化方法
    void Awake()
    {
        // The cached transform is used by InitGrid, ShowItem and Close, so Awake must run before
        // any InitItem call.
        m_kCacheTran = transform;
        base.Init();
        UIEventListener.Get(UISprite_Backround.gameObject).onClick = OnClickItem;
    }
    #endregion // 按钮初始化方法

    #region 初始化方法
    //spritePrewarIconArray中保存的是预加载的节点
    //预加载的节点仅从spritePrewarIconArray取名字，不占用Grid属性
    //kGird可以是临时的
    public bool bPreWarItem
    {
        get
        {
            // True only after the item-config overload of InitItem; the effect overload clears the
            // config, so the same pooled bar switches kinds.
            return m_kPropItemConfig != null;
        }
    }
    public void InitItem(UIGrid kGird, Cfg_ItemConfig kItemConfig, float dGenerateYPos)
    {
        InitGrid(kGird, dGenerateYPos);

        m_kPropItemEffect = null;
        m_kPropItemConfig = kItemConfig;

        int dConfigId = m_kPropItemConfig.ItemValue;
        m_kPropConfig = null;
        ConfigData.Instance.PropConfigDic.TryGetValue(dConfigId, out m_kPropConfig);
        
        UISprite_Icon.spriteName = m_kPropConfig.PropIcon;
        UISprite_Foreground.fillAmount = 0;

        UpdateRestPropCount();
        // Remove before add so that initialising a pooled bar again does not register the handler
        // a second time; the same holds for the event below.
        GameRoundInfo.mRunDistance.OnChange -= OnChangeDistance;
		GameRoundInfo.mRunDistance.OnChange += OnChangeDistance;
        EventDispatcher.GameWorld.UnRegist("UPDATE_ITEM", UpdateRestPropCount);
		EventDispatcher.GameWorld.Regist("UPDATE_ITEM", UpdateRestPropCount);
    }

    private void OnDisable()
    {
        // A disabled bar stops reacting to distance and item updates; InitItem registers them
        // again.
        GameRoundInfo.mRunDistance.OnChange -= OnChangeDistance;
		EventDispatcher.GameWorld.UnRegist("UPDATE_ITEM", UpdateRestPropCount);
    }

    void OnChangeDistance(float dChangeDistance)
    {
        // When the reported run distance exceeds 81, the pre-game bar slides out.
        if (dChangeDistance > 81f)
        {
            Close();
        }
    }

	/// <summary>
	/// Shows either the owned count or the buy price; all three sprites are first reset to white so
	/// a black tint from an earlier call does not stay. Example: owning 0, price 200, holding 150
	/// of the currency gives the price view tinted black.
	/// </summary>
	object UpdateRestPropCount(params object[] objs)
    {
        int totalCount = PlayerItemManager.getItemNumById(m_kPropItemConfig.ID);
        NGUITools.SetActive(UIWidget_OwnContainer.gameObject, totalCount > 0);
        NGUITools.SetActive(UIWidget_PriceContainer.gameObject, totalCount <= 0);

        UISprite_Backround.color = Color.white;
        UISprite_Icon.color = Color.white;
        UISprite_PriceIcon.color = Color.white;
        if (totalCount > 0)
        {   //还有剩余
            UILabel_OwnNum.text = "x" + totalCount;
        }
        else //花钱，若money还够，则可以买
        {
            Cfg_ItemConfig kPriceCurrencyItem = CurrencyHelper.getCurrencyItemByCurrencyType(m_kPropConfig.BuyCurrencyType);
            UISprite_PriceIcon.spriteName = kPriceCurrencyItem.ItemIcon;
            UILabel_PriceValue.text = m_kPropConfig.BuyCurrencyValue.ToString();

            //判断金钱是否足够
            if (PlayerItemManager.getItemNumById(kPriceCurrencyItem.ID) < m_kPropConfig.BuyCurrencyValue)
            {   
                UISprite_Backround.color = Color.black;
                UISprite_Icon.color = Color.black;
                UISprite_PriceIcon.color = Color.black;
            }
        }

        return null;
    }

    /// <summary>
    /// Effect bars show no count or price; the icon falls back to the effect's own icon name when
    /// the effect has no prop config.
    /// </summary>
    public void InitItem(UIGrid kGrid, BasePropItemEffect kPropItemEffect, float dGenerateYPos)
    {
        InitGrid(kGrid, dGenerateYPos);
        m_kPropItemEffect = kPropItemEffect;
        // A pooled pre-game bar would otherwise stay a pre-game item (bPreWarItem).
        m_kPropItemConfig = null;
        m_kPropConfig = kPropItemEffect.m_kPropConfig;

        UISprite_Icon.spriteName = m_kPropConfig == null ? m_kPropItemEffect.EffectIconName : m_kPropConfig.PropIcon;
        UISprite_Backround.color = Color.white;
        UISprite_Icon.color = Color.white;

        NGUITools.SetActive(UIWidget_OwnContainer.gameObject, false);
        NGUITools.SetActive(UIWidget_PriceContainer.gameObject, false);
    }
    #endregion // 初始化方法

    #region 按钮点击事件
    /// <summary>
    /// 点击某个Item
    /// </summary>
    /// <param name="go"></param>
    public void OnClickItem(GameObject go)
    {
        // Works only mid-run, not in Death mode, and only for unused pre-game item bars that are
        // not closing (Close sets the flag to -2).
        var isDeath = ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.Death);
        if (ISingleton<GameController>.Instance.HasStartedGame && !isDeath
            && m_kPropItemEffect == null
            && m_kPropItemConfig != null
            && m_dDeltaFlag > 0)
        {
            //还有没用完的道具->直接使用
            int totalCount = PlayerItemManager.getItemNumById(m_kPropItemConfig.ID);

            // Shared by the use and buy paths: on success it closes the bar through OnEffectEnd,
            // adds the prop to the run with the start-game reason, counts the use quest and tracks
            // the success.
            var saleCallback = new System.Action<bool>(
                (obj) => {
                    if (obj)
                    {
                        OnEffectEnd();
                        RoadPropItem.OnAddPropItem(m_kPropConfig, null, UsePropReason.StartGameProp);

                        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Use_Prewar_Prop, 1);

						DsTrack.Click (DlogSceneName.PreWar_Buy_Use, DlogButtonName.UsePropSuccess, m_kPropConfig.ID.ToString ());
                    }
                });
            if (totalCount > 0)
            {
                // Owned items are spent first, one per tap.
                PlayerItemManager.MinusItem(m_kPropItemConfig, 1, false, false, FlowReason.UsePreWarProp, saleCallback);
				DsTrack.Click (DlogSceneName.PreWar_Buy_Use, DlogButtonName.UseProp, m_kPropConfig.ID.ToString ());
            }
            else //没有了，则扣钱
            {
                Cfg_ItemConfig kCurrencyItem = CurrencyHelper.getCurrencyItemByCurrencyType(m_kPropConfig.BuyCurrencyType);

                // With too little currency nothing is deducted and the buy quest does not count,
                // but the buy click is still tracked.
                if (PlayerItemManager.getItemNumById(kCurrencyItem.ID) >= m_kPropConfig.BuyCurrencyValue)
                {
                    PlayerItemManager.MinusItem(kCurrencyItem.ID, m_kPropConfig.BuyCurrencyValue, false, false, FlowReason.UsePreWarProp, saleCallback);
                    DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Buy_Prewar_Prop, 1);
                }
				DsTrack.Click (DlogSceneName.PreWar_Buy_Use, DlogButtonName.BuyProp, m_kPropConfig.ID.ToString ());
            }
        }
    }
    #endregion // 按钮点击事件

    #region 道具效果启动/结束事件
    /// <summary>
    /// 初始化Grid
    /// </summary>
    /// <param name="kGird"></param>
    /// <param name="dGenerateYPos"></param>
    void InitGrid(UIGrid kGird, float dGenerateYPos)
    {
        //缓存Grid和Grid的父节点
        mGrid = kGird;
        // The grid's parent is where the bar lives while it slides; it joins the grid only when
        // ShowItem ends.
        m_kUnGridRoot = mGrid.transform.parent;

        //在kGird下来显示Item
        name = "ProcessItem" + string.Format("{0:D8}", ProcessItemIndex);
        ProcessItemIndex++;

        //设置关系
        m_kCacheTran.parent = m_kUnGridRoot;
        // Start height is the grid's local position plus dGenerateYPos on Y; ShowItem overwrites X
        // each frame.
        m_kCacheTran.localPosition = mGrid.transform.localPosition + new Vector3(0, dGenerateYPos, 0);
    }

    /// <summary>
    /// 设置当进度条出现而消失的时候的回调
    /// </summary>
    /// <param name="kActShowFinish"></param>
    public void SetShowAction(System.Action<EffectProcessItem> kActShowFinish)
    {
        m_kOnShowEvent = kActShowFinish;
    }

    public void SetCloseAction(System.Action<EffectProcessItem> kActOnClose)
    {
        m_kOnFinish = kActOnClose;
    }

    /// <summary>
    /// 显示进度条，播放动画
    /// </summary>
    public void Show()
    {
        // Show always plays forward from time 0.
        m_dDeltaFlag = 1;
        m_dCurrentTimeValue = 0;

        //动画
        StopAllCoroutines();
        // StopAllCoroutines above cancels a running show or close; the show callback is read now,
        // so a later SetShowAction does not affect this run.
        StartCoroutine(ShowItem(m_kOnShowEvent));

        if (m_kPropItemEffect != null)
        {
            // Effect bars close themselves when the effect ends; Close and OnForceRecyle remove
            // this handler.
            m_kPropItemEffect.m_kOnEffectEnd += OnEffectEnd;
        }
    }


    public BasePropItemEffect PropItemEffect
    {
        get
        {
            return m_kPropItemEffect;
        }
    }

    /// <summary>
    /// 在kGrid下，以动画产生一个kItem
    /// </summary>
    /// <param name="kActShowFinish"></param>
    IEnumerator ShowItem(System.Action<EffectProcessItem> kActShowFinish)
    {
        Vector3 vctPos = m_kCacheTran.localPosition;

        // The loop ends once time leaves [0, duration]: forward after it passes 0.3, backward
        // after it drops below 0. At 60 fps the backward run loses about 0.033 per frame, so it
        // takes about 10 frames.
        while (m_dCurrentTimeValue >= 0 && m_dCurrentTimeValue <= m_dDuration)
        {
            m_dCurrentTimeValue += Time.deltaTime * m_dDeltaFlag;

            // The curve is sampled at time / duration, which on the last frame can lie slightly
            // outside 0..1.
            float dValue = m_vctPosMinAndMax[0] + (m_vctPosMinAndMax[1] - m_vctPosMinAndMax[0]) * m_kScaleCurve.Evaluate(m_dCurrentTimeValue / m_dDuration);
            transform.localPosition = new Vector3(dValue, vctPos.y, vctPos.z);

            yield return null;
        }
        // Clamping keeps a following Show or Close starting inside the range.
        m_dCurrentTimeValue = Mathf.Clamp(m_dCurrentTimeValue, 0, m_dDuration);

        // Both after showing and after closing the bar ends up parented to the grid and the grid
        // repositions; the close callback then removes the placeholder and hands the bar on.
        m_kCacheTran.parent = mGrid.transform;
        mGrid.repositionNow = true;

        if (kActShowFinish != null)
        {
            kActShowFinish(this);
        }
    }

    void OnEffectEnd()
    {
        Close();
    }
    #endregion // 道具效果启动/结束事件

    #region 道具效果进度显示动画
    /// <summary>
    /// 每帧更新
    /// </summary>
    void Update()
    {
        if (m_kPropItemEffect != null)
        {
            // The fill follows the effect's progress each frame; pre-game bars keep the fill of 0
            // set in InitItem.
            UISprite_Foreground.fillAmount = m_kPropItemEffect.Progress;
        }
    }

    /// <summary>
    /// 强制回收
    /// </summary>
    public void OnForceRecyle()
    {
        // Forced recycling unhooks the effect and destroys the placeholder at once, with no
        // animation and no callbacks.
        if (m_kPropItemEffect != null)
        {
            m_kPropItemEffect.m_kOnEffectEnd -= OnEffectEnd;
        }

        if (m_kTempGameObject != null)
        {
            Destroy(m_kTempGameObject);
            m_kTempGameObject = null;
        }
    }

    /// <summary>
    /// 关闭这个界面
    /// </summary>
    public void Close(System.Action kOnClose = null)
    {
        if (m_kPropItemEffect != null)
        {
            m_kPropItemEffect.m_kOnEffectEnd -= OnEffectEnd;
        }

        GameRoundInfo.mRunDistance.OnChange -= OnChangeDistance;
        EventDispatcher.GameWorld.UnRegist("UPDATE_ITEM", UpdateRestPropCount);

        // The placeholder is reused if present and gets the bar's name, holding the bar's place in
        // the grid while the bar itself slides out under the ungrid root.
        if (m_kTempGameObject == null)
        {
            m_kTempGameObject = new GameObject();
        }
        m_kTempGameObject.transform.parent = mGrid.transform;
        m_kTempGameObject.name = name;

        m_kCacheTran.parent = m_kUnGridRoot;
        m_dDeltaFlag = -2;
        // -2 plays the slide backwards at double speed from the end of the curve.
        m_dCurrentTimeValue = m_dDuration;

        //动画
        StopAllCoroutines();
        // A coroutine cannot start on an inactive object, so an inactive bar only logs an error
        // and its close callbacks never run.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ShowItem((EffectProcessItem item) =>
            {
                Destroy(m_kTempGameObject);

                if (m_kOnFinish != null)
                {
                    m_kOnFinish(this);
                }

                if (kOnClose != null)
                {
                    kOnClose();
                }
            }));
        }
        else
        {
            Debug.LogError("这个进度已经被隐藏了，不应该调用这个方法.");
        }
    }
    #endregion // 道具效果进度显示动画
}
