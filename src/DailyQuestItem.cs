/*
 * Draws one daily quest row. Init loads the quest's config and prize item. UpdateProgress fills
 * the bar and count label and shows one of the claimed label, the claim button or the in-progress
 * label. The claim button calls DailyQuestData.GetQuestPrize and redraws the row as claimed when
 * the claim succeeds.
 */
using UnityEngine;

public class DailyQuestItem : DailyQuestItemBaseUIDetail
{
    private int m_dNeedFinishCount = 0;
    private int m_dQuestId = 0; // 记录该Quest的信息

    private Cfg_DailyQuestConfig m_kQuestCfg; // 配置表读出来的
    private Cfg_ItemConfig m_kPrizeItemConfig;

    void Awake()
    {
        base.Init();
        // Init must run before a click, since the handler uses the quest id and config set there.
        UIEventListener.Get(this.UISprite_GetPrizeButton.gameObject).onClick = OnClickGetPrize;
    }

    public void Init(int questId, int index)
    {
        m_dQuestId = questId;

        m_kQuestCfg = DailyQuestData.GetConfigTaskById(questId);

        ConfigData.Instance.ItemConfigDic.TryGetValue(m_kQuestCfg.TaskItemId, out m_kPrizeItemConfig);

        // When the prize item has no config, the icon is cleared.
        UISprite_PrizeIcon.spriteName = m_kPrizeItemConfig == null ? string.Empty : string.Empty + m_kPrizeItemConfig.ItemIcon;

        UILabel_PirzeNum.text = string.Empty + m_kQuestCfg.TaskItemNum;
        m_dNeedFinishCount = int.Parse(m_kQuestCfg.ConditionValue);
        UILabel_ConditionLabel.text = m_kQuestCfg.TaskName.Replace("&", m_kQuestCfg.ConditionValue.ToString()); ;
    }

    /// <summary>
    /// Refresh the progress
    /// </summary>
    /// <param name="value">当前條件值。0~1</param>
    /// <param name="hasGotPrize">是否已经领取过奖励</param>
    /// <param name="currentValue">当前条件值，用于加法的显示</param>
    public void UpdateProgress(float value, bool hasGotPrize, int currentValue)
    {
        float tValue = Mathf.Clamp01(value);
        // The shown count is capped at ConditionValue, so 7 against 5 reads 5/5.
        currentValue = currentValue <= int.Parse(m_kQuestCfg.ConditionValue) ? currentValue : int.Parse(m_kQuestCfg.ConditionValue);
        if (m_kQuestCfg.Addive)
        {
            UILabel_ConditionValue.text = currentValue + "/" + m_kQuestCfg.ConditionValue;
            UISprite_ConditionProgressFront.fillAmount = tValue;
        }
        else
        {
            // Non-additive quests show only done or not done, as 0/1 or 1/1, with the bar empty or
            // full.
            UILabel_ConditionValue.text = tValue < 1 ? "0/1" : "1/1";
            UISprite_ConditionProgressFront.fillAmount = tValue < 1 ? 0 : 1;
        }

        // All three state widgets are hidden first, so only the one chosen below stays visible.
        NGUITools.SetActive(UILabel_GottedPrizeLabel.gameObject, false);
        NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, false);
        NGUITools.SetActive(UILabel_ProgressingLabel.gameObject, false);

        // NGUITools.SetActive()   可见性控制
        if (tValue >= 1)
        {
            if (hasGotPrize)
            {
                NGUITools.SetActive(UILabel_GottedPrizeLabel.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(UISprite_GetPrizeButton.gameObject, true);
            }
        }
        else
        {
            NGUITools.SetActive(UILabel_ProgressingLabel.gameObject, true);
        }

    }

    public void OnClickGetPrize(GameObject go)
    {
        if (DailyQuestData.Instance.GetQuestPrize(m_dQuestId))
        {
            // Only a successful claim redraws the row as full and claimed and asks the screen to
            // refresh.
            UpdateProgress(1, true, int.Parse(m_kQuestCfg.ConditionValue));
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_DAILY_QUEST_SCREEN");
        }
    }




}
