/// <summary>
/// Callbacks an in-game UI receives when score, gold, silver or distance changes, plus a call to
/// close it.
/// </summary>
public interface IBaseInGameUI
{
    void OnScoreChange      (float dValue);
    void OnGoldNumChange    (int dValue);
    void OnSilverNumChange  (int dValue);
    void OnChangeDistance   (float dValue);
    void Close              ();
}
