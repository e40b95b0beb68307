/*
 * Popup where the player types a phone number twice to redeem the reward held in the static
 * m_dPopUpRewardData. Init subscribes to the two remaining-count values so their labels follow
 * updates, Open copies the reward's name and count and fills the labels, and the confirm click
 * validates the input locally before calling CollectExchangeNet.SubmitTel. On success the popup
 * closes, shows a notice and appends a record to saved CollectExchangeData; on failure the
 * returned code picks the message shown.
 */
using System;
using UnityEngine;

public class CollectExchangeInputDialogPopUp : CollectExchangeInputDialogPopUpDetail
{
    /// <summary>
    /// Static, so it must be assigned before the popup opens; Open reads name and count from it,
    /// and the confirm click reads its rewardId.
    /// </summary>
    public static CollectExchangeRewardStruct m_dPopUpRewardData;
    private string rewardName;
    private int rewardCount;

    public override int BaseUISettingState
    {
        get
        {
            // Both flags are combined with bitwise OR into one int.
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        // Removing each handler before adding it keeps a repeated Init from registering it twice.
        CollectExchangeNet.m_dRemainExchangeTimeNow.OnChange -= OnChangeRemainExchangeTimeNow;
        CollectExchangeNet.m_dRemainExchangeTimeNow.OnChange += OnChangeRemainExchangeTimeNow;
        CollectExchangeNet.m_dRemainExchangeTimeToday.OnChange -= OnChangeRemainExchangeTimeToday;
        CollectExchangeNet.m_dRemainExchangeTimeToday.OnChange += OnChangeRemainExchangeTimeToday;
        AddUIClickEvent(UISprite_CloseButton.gameObject, () => { UIManager.UnPop(this, null, true); });
        AddUIClickEvent(UIButtonScale_YesButton.gameObject, OnClickExchange);
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        // Copied at open so the success record uses these values.
        rewardName = m_dPopUpRewardData.rewardName;
        rewardCount = m_dPopUpRewardData.rewardCount;

        UILabel_Tips.text = CollectExchangeNet.m_strActivityContent;

        UIInput_Inputbox1.defaultText = string.Empty;
        UIInput_Inputbox2.defaultText = string.Empty;

        UILabel_WrongTips.enabled = false;

        // Calling the handlers with the current values fills both labels at open without waiting
        // for an OnChange.
        OnChangeRemainExchangeTimeToday(CollectExchangeNet.m_dRemainExchangeTimeToday.Value);
        OnChangeRemainExchangeTimeNow(CollectExchangeNet.m_dRemainExchangeTimeNow.Value);
    }

    private void OnChangeRemainExchangeTimeNow(int value)
    {
        UILabel_CurrentRestTime.text = "[006ea6]当前时间剩余兑换量：[-][FF8000]" + value + "[-]";
    }

    private void OnChangeRemainExchangeTimeToday(int value)
    {
        UILabel_TodayRestTime.text = "[006ea6]今日剩余兑换量：[-][FF8000]" + value + "[-]";
    }

    private void OnClickExchange()
    {
        //先验证手机号
        if (UIInput_Inputbox1.value != UIInput_Inputbox2.value)
        {
            UILabel_WrongTips.text = "号码输入不一致！";
            UILabel_WrongTips.enabled = true;
            return;
        }

        // Runs after the match check, and only the length is checked, so any 11 characters pass.
        if (UIInput_Inputbox1.value.Length != 11)
        {
            UILabel_WrongTips.text = "电话号码位数不对";
            UILabel_WrongTips.enabled = true;
            return;
        }

        UILabel_WrongTips.enabled = false;

        // Reads the count last stored in CollectExchangeNet; zero or less stops here, before any
        // request is sent.
        if (CollectExchangeNet.m_dRemainExchangeTimeNow.Value <= 0)
        {
            DialogPage.Show(DialogState.Yes, "当前无可兑换次数!", "提示", null, "确定", "取消", true);
            return;
        }

        CollectExchangeNet.SubmitTel(m_dPopUpRewardData.rewardId, UIInput_Inputbox1.value, (error_code) =>
        {
            if (error_code == (int)ExchangeTelSubmitResult.Success)
            {
                // The notice, the new record and the save all run in UnPop's completion callback.
                UIManager.UnPop(this, () =>
                {
                    DialogPage.Show(DialogState.Yes, "恭喜兑换成功!话费将会在7个工作日内到账。请注意查收到费信息", "提示", null, "确定", "取消", false);

                    // The record text is the reward name, an X and the count, with the server date
                    // formatted as year:month:day.
                    ExchangeRecord aa = new ExchangeRecord(this.rewardName + "X" + this.rewardCount.ToString(), 0, 30, ServerTime.Instance.CurrentDateTime.ToString("yyyy:MM:dd"));
                    GDM.getSaveAbleData<CollectExchangeData>().mExchangeRecord.Add(aa);

                    GDM.Save(SAVE_DATA_TYPE.CollectExchangeData);
                }, true);
            }
            else
            {
                // Codes not matched below, UnknownError among them, keep this default message.
                string msg = "未知原因,兑换失败哦";
                switch (error_code)
                {
                    case (int)ExchangeTelSubmitResult.TimeOutBound:
                        {
                            msg = "不在活动时间内哦,兑换失败，请在活动开启时再来吧";
                            break;
                        }
                    case (int)ExchangeTelSubmitResult.FeeNumberNotInSpec:
                        {
                            msg = "手机号码错误,兑换失败哦，请填写正确的手机号码吧";
                            break;
                        }
                    case (int)ExchangeTelSubmitResult.ExchangeItemNotFound:
                        {
                            msg = "兑换物不存在,兑换失败哦，请兑换能够兑换的物品吧";
                            break;
                        }
                    case (int)ExchangeTelSubmitResult.InsufficientPhoneFeeCrazy:
                        {
                            msg = "无足够的话费券,兑换失败哦，请收集足额的话费券进行兑换";
                            break;
                        }
                    case (int)ExchangeTelSubmitResult.ConsumedCompletely:
                        {
                            msg = "奖品已兑换完,兑换失败哦，没有了下次再来吧";
                            break;
                        }
                    case (int)ExchangeTelSubmitResult.ExchangeTooFrequently:
                        {
                            msg = "兑换过于频繁,兑换失败哦，别着急慢点嘛";
                            break;
                        }
                    case (int)ExchangeTelSubmitResult.ExchangeInTheSameWeek:
                        {
                            msg = "每周只能兑换一次话费哦，下周再来吧";
                            break;
                        }
                }

                DialogPage.Show(DialogState.Yes, msg, "提示", null, "确定", "取消", false);
            }
        });
    }


    private void OnClickClose(GameObject go)
    {
        NormalClose();
    }
}
