/// <summary>
/// Holds sprite names as static readonly strings, each value equal to its field name. It covers the
/// pet star, role list addition and role button sprites, for lookup by name.
/// </summary>
public static class UISpriteName
{
    public static readonly string UI_pet_star_full = "UI_pet_star_full";
    public static readonly string UI_pet_star_empty = "UI_pet_star_empty";

    public static readonly string UI_role_list_addition_A = "UI_role_list_addition_A";
    public static readonly string UI_role_list_addition_B = "UI_role_list_addition_B";
    public static readonly string UI_role_list_addition_bg = "UI_role_list_addition_bg";

    public static readonly string UI_role_orange_btn = "UI_role_orange_btn";
    public static readonly string UI_role_green_btn = "UI_role_green_btn";
}
