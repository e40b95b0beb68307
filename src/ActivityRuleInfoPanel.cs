/*
 * Popup that writes a given rule text into its single label and closes normally when escape is
 * pressed.
 */
using UnityEngine;

public partial class ActivityRuleInfoPanel : BasePopUI
{
    [SerializeField]
    UILabel mContent;
    public GameObject[] moods;

    public void SetUpContent(string content)
    {
        mContent.text = content;
    }
// ReSharper disable once RedundantOverridenMember
    public override void OnEscape()
    {
        NormalClose();
    }
}
