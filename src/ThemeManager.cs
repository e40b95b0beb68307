/// <summary>
/// Theme of the scene the player has selected.
/// </summary>
public class ThemeManager
{
    public static string m_kCurrentTheme
    {
        get
        {
            return SceneUtil.getThemeBySceneId(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId);
        }
    }
}
