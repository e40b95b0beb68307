/*
 * Holds a sign-in server response; GetSuccess rebuilds mStartSignData from the raw data hashtable,
 * so data must be set first.
 */
using System.Collections;

public class StartSignInfo
{
    public int ret = 0;
    public int error_code = 1;
    public string msg;
    public int server_time = 0;
    public Hashtable data;
    public StartSignData mStartSignData = new StartSignData();
    public StartSignInfo()
    {
    }

    public void GetSuccess()
    {
        mStartSignData = new StartSignData();
        ReadJsonToClass.SetClassDataWithHashTable<StartSignData>(mStartSignData, data);
    }
}
