using System.Collections.Generic;

/// <summary>
/// Scene themes (Cfg_SceneConfig.Theme) in the order of SkyBoxManager's sky boxes.
/// </summary>
public class THEME_LIST
{
    public static List<string> m_staticThemeList = new List<string>() { "Prague", "Christmas" };
}
