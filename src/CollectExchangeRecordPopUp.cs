/*
 * Shows the player's saved exchange history as pairs of labels, item text then date, in a grid. On
 * Open it fills the grid only while the exchange activity is running. If the saved activity id
 * differs from the current one, it empties the stored list, saves the current id and writes the
 * save. Escape or a click anywhere closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectExchangeRecordPopUp : CollectExchangeRecordPopUpDetail
{
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        // Outside the activity the grid is left as it is and no record is cleared.
        if (CollectExchangeNet.Activitying)
        {
            InitUI();
            if (NeedClearRecord)
            {
                Debug.Log("Clear collect exchange record data....");
                GDM.getSaveAbleData<CollectExchangeData>().mExchangeRecord.Clear();
                // Saving the current id means later opens in the same activity keep their records.
                GDM.getSaveAbleData<CollectExchangeData>().mRecordActivityID = CollectExchangeNet.m_dActivityId;

                GDM.Save(SAVE_DATA_TYPE.CollectExchangeData);
            }
        }

        // The template label sits in the grid's scene and is hidden so it never shows as an empty
        // row.
        NGUITools.SetActive(UILabel_ItemLabel.gameObject, false);
    }

    /// <summary>
    /// True when the stored records were written under a different activity id than the current
    /// one.
    /// </summary>
    private bool NeedClearRecord
    {
        get
        {
            return CollectExchangeNet.m_dActivityId != GDM.getSaveAbleData<CollectExchangeData>().mRecordActivityID;
        }
    }

    //初始化界面
    private void InitUI()
    {
        if (null != UIGrid_Grid && null != UIGrid_Grid.gameObject)
        {
            //获取数据
            List<ExchangeRecord> _arrData = GDM.getSaveAbleData<CollectExchangeData>().mExchangeRecord;

            if (null != _arrData)
            {
                // Existing grid children are reused in pairs: record i uses children 2i and 2i+1.
                List<Transform> _arrList = UIGrid_Grid.GetChildList();

                UILabel _label1;
                UILabel _label2;

                // Item text and date text get two fixed colours so the pair can be told apart.
                Color _colorText = new Color(237f/255f, 107f/255f, 2f/255f);
                Color _colorText2 = new Color(2f/255f, 111f/255f, 166f/255f);

                for (int i = 0; i < _arrData.Count ; i++)
                {
                    //如果已有的UI克数量足够
                    if (i * 2 + 1 < _arrList.Count)
                    {
                        _label1 = _arrList[i * 2].GetComponent<UILabel>();
                        _label2 = _arrList[i * 2 + 1].GetComponent<UILabel>();
                    }
                    else
                    {
                        _label1 =  Instantiate(UILabel_ItemLabel.gameObject).GetComponent<UILabel>();
                        _label2 = Instantiate(UILabel_ItemLabel.gameObject).GetComponent<UILabel>();
                    }
               
                    _label1.text = _arrData[i].exItemInfo;
                    UIGrid_Grid.AddChild(_label1.transform);
                    // Scale is reset to one after the label is added to the grid.
                    _label1.transform.localScale = Vector3.one;
                    _label1.color = _colorText;

                    NGUITools.SetActive(_label1.gameObject, true);

                    _label2.text = _arrData[i].exTimeStr;
                    UIGrid_Grid.AddChild(_label2.transform);
                    _label2.transform.localScale = Vector3.one;
                    _label2.color = _colorText2;

                    NGUITools.SetActive(_label2.gameObject, true);
                }
            }
            
            UIGrid_Grid.Reposition();
        }


    }

    public override void OnEscape()
    {
        base.OnEscape();
        // Escape and clicks anywhere both close the popup through NormalClose after the base
        // handling.
        NormalClose();
    }

    public override void OnClickAnyWhere(GameObject go)
    {
        base.OnClickAnyWhere(go);
        NormalClose();
    }

}
