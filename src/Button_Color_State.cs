/*
 * Button colour states, each tagged with a name string through its Description attribute.
 */
using System.ComponentModel;
public enum Button_Color_State
{

    [Description("UI_role_choose_btn")]
    Orange      = 0,
    [Description("UI_role_choose_full_btn")]
    Purple      = 1,
    [Description("UI_role_choose_full_btn")]
    Red         = 2
}
