/*
 * Popup whose only base setting is the box collider; UpdateUI does nothing.
 */
using UnityEngine;

public class WaitingPage : BasePopUI
{
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public void UpdateUI()
    {

    }
}
