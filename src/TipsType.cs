/// <summary>
/// Normal is 0 and therefore the default; PVP 1, NewGuide 2.
/// </summary>
public enum TipsType
    {
        Normal,
        PVP,
        NewGuide,
    }
