/*
 * Ad display points, each tagged with a slot identifier string through a Description attribute.
 */
using System.ComponentModel;

public enum AndroidInsertAdType
{
    [Description("YOUR_START_AD_SLOT_ID")]
    Start,
    [Description("YOUR_PAUSE_AD_SLOT_ID")]
    Pause,
    [Description("YOUR_GAMEOVER_AD_SLOT_ID")]
    GameOver,
}
