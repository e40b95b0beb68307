using UnityEngine;

/// <summary>
/// Asks twice for the phone number a recharge reward goes to, then claims the reward with
/// RechargeAwardManager.RequestMailPrize. A number that is not 11 digits, or two numbers that
/// differ, show the wrong tip and send nothing; a failed claim shows the server's error code.
/// </summary>
public class RechargeInputPhonePop : RechargeInputPhonePopDetail
{
    private const int PHONE_NUMBER_LENGTH = 11;

    private RechargeAwardConfig m_kConfig;

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_CloseButton.gameObject, NormalClose);
        AddUIClickEvent(UISprite_YesButton.gameObject, OnClickSubmit);
    }

    /// <summary>
    /// Starts the pop-up for one reward with both inputs empty.
    /// </summary>
    public void Show(RechargeAwardConfig kConfig)
    {
        m_kConfig = kConfig;
        UIInput_InputItem1.value = string.Empty;
        UIInput_InputItem2.value = string.Empty;
        NGUITools.SetActive(UILabel_WrongTips.gameObject, false);
    }

    private void OnClickSubmit()
    {
        string strPhone = UIInput_InputItem1.value.Trim();
        if (!IsPhoneNumber(strPhone))
        {
            ShowWrongTips("请输入11位手机号码");
            return;
        }
        if (strPhone != UIInput_InputItem2.value.Trim())
        {
            ShowWrongTips("两次输入的手机号码不一致");
            return;
        }

        RechargeAwardManager.RequestMailPrize(strPhone, m_kConfig, delegate(string strErrorCode)
        {
            if (strErrorCode == "0")
            {
                UIManager.UnPop(this, delegate()
                {
                    DialogPage.Show(DialogState.Yes, "领取成功，奖励将充值到手机号" + strPhone, "提示");
                });
            }
            else
            {
                ShowWrongTips("领取失败，错误码：" + strErrorCode);
            }
        });
    }

    private static bool IsPhoneNumber(string strPhone)
    {
        if (strPhone.Length != PHONE_NUMBER_LENGTH)
        {
            return false;
        }
        for (int i = 0; i < strPhone.Length; i++)
        {
            if (!char.IsDigit(strPhone[i]))
            {
                return false;
            }
        }
        return true;
    }

    private void ShowWrongTips(string strTips)
    {
        UILabel_WrongTips.text = strTips;
        NGUITools.SetActive(UILabel_WrongTips.gameObject, true);
    }

    public override void OnEscape()
    {
        base.OnEscape();
        NormalClose();
    }
}
