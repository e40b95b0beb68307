using System.Collections;

/// <summary>
/// Draw wheel data of the points shop: asks the server for the wheels (their costs and prizes)
/// and the player's dragon coins, keeps them, and tells the page when they have arrived.
/// </summary>
public class LuckDrawMgr
{
    private const string GetLuckDrawConfig_Url = "pvp/getLuckDrawConfig";

    /// <summary>
    /// The last wheel data received; null until then.
    /// </summary>
    public CircleData mCircleData;

    public void SyncServerData()
    {
        DatacontrollerMgr.ShareInstance.PostMessage(GetLuckDrawConfig_Url, OnSyncServerData, new Hashtable(), false);
    }

    /// <summary>
    /// LuckDrawInfo builds the wheel data only for error_code 0; the page is told only then.
    /// </summary>
    private void OnSyncServerData(Hashtable ht)
    {
        if (ht == null)
        {
            return;
        }
        LuckDrawInfo kInfo = new LuckDrawInfo();
        ReadJsonToClass.SetClassDataWithHashTable(kInfo, ht);
        if (kInfo.mCircleData != null)
        {
            mCircleData = kInfo.mCircleData;
            EventDispatcher.GameWorld.DispatchEvent(MessageCommand.GET_LUCKDRAW_DATA_SUCCESS);
        }
    }
}
