/*
 * Test popup that gives the player an item. Init wires the confirm and close buttons, and Open
 * clears both input fields. The confirm handler parses the ID and the count and passes them to
 * PlayerItemManager.AddItem, showing a dialog when either field is empty or when the add succeeds.
 */
using UnityEngine;
using System;

public class AddIemTestPage : AddItemTestPageDetail
{
    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_ShureButton.gameObject, OnClickShureButton);
        AddUIClickEvent(UISprite_CloseButton.gameObject, OnClickCloseButton);
    }

    void OnClickCloseButton()
    {
        UIManager.UnPop(this);
    }

    void OnClickShureButton()
    {
        if (string.IsNullOrEmpty(UIInput_InputID.value) || string.IsNullOrEmpty(UIInput_InputNum.value))
        {
            DialogPage.Show(DialogState.Yes, "输入不能为空", "提示", null, "确定", "取消");
            return;
        }
        int ItemId = int.Parse(UIInput_InputID.value);
        int ItemNum = int.Parse(UIInput_InputNum.value);
        // The success dialog appears only when AddItem returns true; a false result shows nothing.
        if (PlayerItemManager.AddItem(ItemId, ItemNum, FlowReason.UnKnow))
        {
            DialogPage.Show(DialogState.Yes, "添加成功", "提示", null, "确定", "取消");
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        UIInput_InputID.value = string.Empty;
        UIInput_InputNum.value = string.Empty;
    }

}
