// Stand-in for the maker's analytics SDK (DsTrack): no service can be reached, so each event the
// game reports is only kept in a log in memory, in the order reported.
using System.Collections.Generic;

public class DsTrack
{
    static readonly List<string> s_kEvents = new List<string>();

    /// <summary>
    /// The events reported so far, one line each: "kind|field|field...".
    /// </summary>
    public static IList<string> Events
    {
        get { return s_kEvents.AsReadOnly(); }
    }

    public static void Click(DlogSceneName sceneName, DlogButtonName buttonName, string param = "")
    {
        Add("Click", sceneName.ToString(), buttonName.ToString(), param);
    }

    public static void Click(DlogSceneName sceneName, string buttonName, string param = "")
    {
        Add("Click", sceneName.ToString(), buttonName, param);
    }

    public static void MyCustomEventFlow(string eventName, params string[] values)
    {
        string[] fields = new string[values.Length + 2];
        fields[0] = "CustomEvent";
        fields[1] = eventName;
        values.CopyTo(fields, 2);
        Add(fields);
    }

    /// <summary>
    /// balance: money held, change: + earned / - spent, moneyType: 1 gold, 2 diamond, 99 RMB.
    /// </summary>
    public static void MyMoneyFlow(long balance, long change, FlowReason reason, int moneyType)
    {
        Add("MoneyFlow", balance.ToString(), change.ToString(), reason.ToString(), moneyType.ToString());
    }

    public static void MyItemFlow(int itemType, int itemId, int itemNum, int change, int reason)
    {
        Add("ItemFlow", itemType.ToString(), itemId.ToString(), itemNum.ToString(), change.ToString(), reason.ToString());
    }

    static void Add(params string[] fields)
    {
        s_kEvents.Add(string.Join("|", fields));
    }
}
