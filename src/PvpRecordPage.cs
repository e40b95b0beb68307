/*
 * Shows the PVP match records held in PVPManager.PvpRecord in a scrolling grid. Open refreshes the
 * grid from that data, and a "no record" label replaces the grid when the array is empty. OK and
 * Escape both close the page.
 */
using System;
using UnityEngine;

public class PvpRecordPage : PvpRecordPageDetail 
{
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        UpdateUI();
    }

    public void UpdateUI()
    {
        PvpRecord.Data[] usrData = PVPManager.PvpRecord.data;
        // True when there are no records, despite its name. For example, 0 entries shows the label
        // and hides the grid.
        bool hasRecord          = usrData.Length < 1;
        UIGrid_Grid.SetGrid(usrData.Length, UpdateTableGridItems);
        UILabel_NoRecordLabel.gameObject.SetActive(hasRecord);
        UIGrid_Grid.gameObject.SetActive(!hasRecord);
    }

    /// <summary>
    /// Fills the reused grid items from data index start onward and hides items past the end.
    /// SetValue receives the item's slot position i, not the data index.
    /// </summary>
    private void UpdateTableGridItems(DrarolixDragItem[] t, int start, int end)
    {
        PvpRecord.Data[] usrData = PVPManager.PvpRecord.data;
        for (int i = 0; i < t.Length; i++)
        {
            int index           = start + i;
            if (index < usrData.Length)
            {
                var item       = t[i].GetComponent<RecordItemUI>();
                item.SetValue(usrData[index], i);
                t[i].gameObject.SetActive(true);
            }
            else
            {
                t[i].gameObject.SetActive(false);
            }
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UIButton_OKButton.gameObject, OnClickOK);
    }

    private void OnClickOK(GameObject btn)
    {
        NormalClose();
    }

    public override void OnEscape()
    {
        base.OnEscape();
        NormalClose();
    }
}
