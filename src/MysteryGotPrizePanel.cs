/*
 * Runs the mystery box reward sequence. ShowPrize grants the box's rewards to the inventory first,
 * then drives the box controller through its fall and open clips and shows each prize in turn on a
 * pooled item. Taps on the base frame go to OnClickAnyWhere, which sets the first of three skip
 * flags that is still false. The coroutine polls these flags to speed up or cut short each phase,
 * and clears them as it goes. Items move between a stack of idle items and a list of shown ones,
 * and HideEveryThing must run before ShowPrize so that the list exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MysteryGotPrizePanel : MonoBehaviour
{
    [SerializeField] private MysteryPrizeItem m_kPrizeItemPrefab;
    [SerializeField] private MysteryBoxGenerator m_kBoxgenerator;
    [SerializeField] private UITexture m_kBaseFrame;
    [SerializeField] private UISprite m_kShadow;
    /// <summary>
    /// Idle prize items kept inactive for reuse.
    /// </summary>
    private Stack<MysteryPrizeItem> m_arrToUsePrizeItems;
    /// <summary>
    /// Items currently on screen. ShowPrize adds to this list without a null check, so
    /// ClearUsingPrizeItems must already have created it.
    /// </summary>
    private List<MysteryPrizeItem> m_arrUsingPrizeItems;

    /// <summary>
    /// Skip flags, set in order by OnClickAnyWhere and consumed by ShowPrize, which clears each one
    /// once it has acted on it.
    /// </summary>
    bool m_bSkipFallingDown = false;
    bool m_bSkipOpeningAni = false;
    bool m_bSkipOpen = false;

    private void Awake()
    {
        UIEventListener.Get(this.m_kBaseFrame.gameObject).onClick = OnClickAnyWhere;
    }

    private void ClearUsingPrizeItems()
    {
        // Takes items from the front until the list is empty; null entries are removed but not
        // pooled.
        while (m_arrUsingPrizeItems != null && m_arrUsingPrizeItems.Count > 0)
        {
            MysteryPrizeItem kPrizeItem = m_arrUsingPrizeItems[0];
            if (kPrizeItem != null)
            {
                NGUITools.SetActive(kPrizeItem.gameObject, false);
                if (m_arrToUsePrizeItems == null)
                {
                    m_arrToUsePrizeItems = new Stack<MysteryPrizeItem>();
                }
                m_arrToUsePrizeItems.Push(kPrizeItem);
            }
            m_arrUsingPrizeItems.RemoveAt(0);
        }
        // Makes sure both collections exist, even on a first call when there was nothing to clear.
        if(m_arrUsingPrizeItems == null)
        {
            m_arrUsingPrizeItems = new List<MysteryPrizeItem>();
        }
        if(m_arrToUsePrizeItems == null)
        {
            m_arrToUsePrizeItems = new Stack<MysteryPrizeItem>();
        }
    }

    private MysteryPrizeItem GeneraterItem()
    {
        if (m_arrToUsePrizeItems == null)
        {
            m_arrToUsePrizeItems = new Stack<MysteryPrizeItem>();
        }
        // Reuses an idle item when one is available; otherwise clones the prefab.
        if (m_arrToUsePrizeItems != null && m_arrToUsePrizeItems.Count > 0)
        {
            return m_arrToUsePrizeItems.Pop();
        }
        // The clone is parented next to the prefab and placed at the prefab's local position, so
        // every item appears where the template sits.
        GameObject kItem = NGUITools.AddChild(this.m_kPrizeItemPrefab.transform.parent.gameObject, this.m_kPrizeItemPrefab.gameObject);
        kItem.transform.localPosition = this.m_kPrizeItemPrefab.transform.localPosition;
        return kItem.GetComponent<MysteryPrizeItem>();
    }

    public void HideEveryThing()
    {
        NGUITools.SetActive(this.m_kPrizeItemPrefab.gameObject, false);
        NGUITools.SetActive(this.m_kBoxgenerator.gameObject, false);
        m_kShadow.enabled = false;
        ClearUsingPrizeItems();
    }

    public IEnumerator ShowPrize(int iBoxId, bool bUseCurrencySkip)
    {
        // Clears skip flags left over from a previous box so earlier taps don't carry over.
        m_bSkipFallingDown = m_bSkipOpeningAni = m_bSkipOpen = false;
        
        Cfg_BoxConfig kBoxConfig = null;
        // On the guide run, a fixed reward id is granted instead of the box's PrizeId list, and
        // the guide is then marked as done below.
        bool bGuide = !NewGuideSaveData.HasExcutedBoxGuide;
        Queue<KeyValuePair<int, int>> prizeToShow = new Queue<KeyValuePair<int, int>>();
        // An unknown box id grants and shows nothing; the coroutine just yields once and ends.
        if (ConfigData.Instance.BoxConfigDic.TryGetValue(iBoxId, out kBoxConfig))
        {
            List<KeyValuePair<int, int>> arrPrize = new List<KeyValuePair<int, int>>();
            if (bGuide)
            {
                arrPrize.AddRange(PlayerItemManager.GetItemsListByRewardId(50101));
            }
            else
            {
                for (int i = 0; i < kBoxConfig.PrizeId.Length; i++)
                {
                    arrPrize.AddRange(PlayerItemManager.GetItemsListByRewardId(kBoxConfig.PrizeId[i]));
                }
            }
            // Rewards go into the inventory before any animation, so every item count read later
            // already includes them.
            PlayerItemManager.AddItemsByRewardList(arrPrize, FlowReason.OpenBox, false);
            for (int i = 0; i < arrPrize.Count; i++)
            {
                prizeToShow.Enqueue(arrPrize[i]);
            }
            GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedBoxGuide = true;
            GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
            NGUITools.SetActive(m_kBoxgenerator.gameObject, true);
            MysteryBoxController kCurrentController = this.m_kBoxgenerator.CurrentBoxController;
            if (kCurrentController != null)
            {
                kCurrentController.setBoxType(kBoxConfig.BoxType, bUseCurrencySkip);                
                kCurrentController.SampleAnimation(kBoxConfig.BoxType + MysteryBoxController.FallDownAni, 0);
                kCurrentController.PlayAnimation(kBoxConfig.BoxType + MysteryBoxController.FallDownAni);

                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_7_02);

                while(kCurrentController.IsPlayingAnimation)
                {
                    // A tap during the fall asks the controller to speed up the clip and clears
                    // the flag, so each further tap asks again.
                    if(m_bSkipFallingDown)
                    {
                        m_bSkipFallingDown = false;                        
                        kCurrentController.SpeedUpAnimationClip(kBoxConfig.BoxType + MysteryBoxController.FallDownAni);                    
                    }
                    yield return null;
                }

                m_kShadow.enabled = true;

                // The 0.3 s pause is skipped only if the flag was set again after the loop last
                // checked it.
                if (!m_bSkipFallingDown)
                {
                    yield return new WaitForSeconds(0.3f);
                }
                
                int iBallValue = 0;
                // Sums 2^i over the queued prizes, which gives 2^n − 1. For example, 3 prizes give
                // 1 + 2 + 4 = 7.
                for(int i = 0; i < prizeToShow.Count; i ++)
                {
                    iBallValue += Mathf.RoundToInt(Mathf.Pow(2, i));
                }
                kCurrentController.ShowEnerygyBall(iBallValue);

                // Forcing this on sends every later tap past the fall stage, to the opening and
                // prize flags.
                m_bSkipFallingDown = true;
                string openAni = string.Empty;
                // With a currency skip, the open clip depends on whether the box is Golden;
                // otherwise it is the box type name followed by "Open".
                if (bUseCurrencySkip)
                {
                    openAni = kBoxConfig.BoxType == BOX_TYPE.Golden ? MysteryBoxController.GoldenOpenAni : MysteryBoxController.SilverKeyOpenAni;
                }
                else
                {
                    openAni = kBoxConfig.BoxType + "Open";
                }
                
                kCurrentController.PlayAnimation(openAni);
                while (kCurrentController.IsPlayingAnimation)
                {
                    if (m_bSkipOpeningAni)
                    {
                        m_bSkipOpeningAni = false;
                        kCurrentController.SpeedUpAnimationClip(openAni);
                    }
                    yield return null;
                }

                while (prizeToShow.Count > 0)
                {
                    KeyValuePair<int, int> pair = prizeToShow.Dequeue();

                    // Recomputed from the prizes still queued after this dequeue. With 3 prizes,
                    // the value goes 3, then 1, then 0 for the last one.
                    iBallValue = 0;
                    for (int i = 0; i < prizeToShow.Count; i++)
                    {
                        iBallValue += Mathf.RoundToInt(Mathf.Pow(2, i));
                    }
                    kCurrentController.ShowEnerygyBall(iBallValue);

                    MysteryPrizeItem kItem = GeneraterItem();
                    NGUITools.SetActive(kItem.gameObject, true);
                    m_arrUsingPrizeItems.Add(kItem);
                    kItem.Init(pair.Key, pair.Value);
                    //播放出现动画
                    bool bIsPropItemCanLevelUp = CharacterUtil.IsPropItemCanLevelUpByItemId(pair.Key, GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId);
                    
                    // The level-up variant is used when the item can level up the currently
                    // selected character.
                    string openAniName = bIsPropItemCanLevelUp ? "MysteryBoxPrizeShowCanUpdate" : "MysteryBoxPrizeShow";

                    kItem.PlayAnimation(openAniName);
                    SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_7_03);

                    while (kItem.IsPlayingAnimation && !m_bSkipOpen)
                    {
                        yield return null;
                    }
                    // Snaps the item to the last frame of the show clip in case a tap cut it
                    // short.
                    kItem.SampleAnimation(openAniName, 1);
                    //奖励物品获得模拟
                    IEnumerator kAddPrizeTipThread = bIsPropItemCanLevelUp ? kItem.CanUpdatePropTipEffect() : kItem.AddPrizeItem(pair);
                    // An iterator's body runs only on its first MoveNext, so the flag is raised
                    // here or the loop below would exit at once. The loop steps the enumerator by
                    // hand once per frame and abandons it when a tap arrives.
                    kItem._tweening = true;
                    while (!m_bSkipOpen && kItem._tweening)
                    {
                        kAddPrizeTipThread.MoveNext();
                        yield return null;
                    }

                    // For regular items, this restores the scales and writes the final owned
                    // count, which covers a tween stopped midway.
                    if (!bIsPropItemCanLevelUp)
                    {
                        kItem.ShowResult(pair.Key);
                    }

                    // The item then stays on screen until a tap, with no timeout.
                    m_bSkipOpen = false;
                    //奖励物品获得停留
                    while (!m_bSkipOpen)
                    {
                        yield return null;
                    }

                    //播放离去动画
                    string leaveAniName = "MysteryBoxPrizeItemLeave";
                    kItem.PlayAnimation(leaveAniName);
                    // Cleared so the tap that ended the stay does not also skip the leave clip.
                    m_bSkipOpen = false;
                    while (kItem.IsPlayingAnimation && !m_bSkipOpen)
                    {
                        yield return null;
                    }
                    kItem.SampleAnimation(leaveAniName, 1);
                    
                    m_bSkipOpen = false;

                    // Once the item has left, it is deactivated and returned to the idle stack.
                    m_arrUsingPrizeItems.Remove(kItem);
                    NGUITools.SetActive(kItem.gameObject, false);
                    m_arrToUsePrizeItems.Push(kItem);

                    yield return null;
                }

                // After the last prize, control passes back to the box page with the box type and
                // whether this was the guide run.
                UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).OnPrizeBackToMain(kBoxConfig.BoxType, bGuide);
            }
        }
        yield return null;
    }

    public void OnClickAnyWhere(GameObject go)
    {        
        // Every tap plays DianJiZhenDongAni on the current box controller, whatever the stage.
        this.m_kBoxgenerator.CurrentBoxController.PlayAnimation(MysteryBoxController.DianJiZhenDongAni);

        // Each tap sets only the first flag that is still false. Because ShowPrize clears a flag
        // after using it, repeated taps during one phase keep hitting that phase's flag.
        if (!m_bSkipFallingDown)
        {
            m_bSkipFallingDown = true;
        }
        else if (!m_bSkipOpeningAni)
        {
            m_bSkipOpeningAni = true;
        }
        else if (!m_bSkipOpen)
        {
            m_bSkipOpen = true;
        }
    }
}
