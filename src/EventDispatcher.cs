using System.Collections.Generic;

/// <summary>
/// Named events with object[] arguments. Handlers are kept per event name in the order they were
/// registered; UnRegist matches a handler by target and method, so a new delegate of the same
/// method removes the registered one.
/// </summary>
public class EventDispatcher
{
    public static readonly EventDispatcher GameWorld = new EventDispatcher();

    private Dictionary<string, List<MyEventHandler>> m_dicHandlers = new Dictionary<string, List<MyEventHandler>>();

    public void Regist(string strEventName, MyEventHandler kHandler)
    {
        List<MyEventHandler> arrHandlers;
        if (!m_dicHandlers.TryGetValue(strEventName, out arrHandlers))
        {
            arrHandlers = new List<MyEventHandler>();
            m_dicHandlers.Add(strEventName, arrHandlers);
        }
        arrHandlers.Add(kHandler);
    }

    public void UnRegist(string strEventName, MyEventHandler kHandler)
    {
        List<MyEventHandler> arrHandlers;
        if (m_dicHandlers.TryGetValue(strEventName, out arrHandlers))
        {
            arrHandlers.Remove(kHandler);
        }
    }

    /// <summary>
    /// Calls every handler of the event with the arguments; a handler that registers or removes
    /// handlers while it runs changes only later dispatches.
    /// </summary>
    public void DispatchEvent(string strEventName, params object[] objs)
    {
        List<MyEventHandler> arrHandlers;
        if (!m_dicHandlers.TryGetValue(strEventName, out arrHandlers))
        {
            return;
        }

        MyEventHandler[] arrCurrent = arrHandlers.ToArray();
        for (int i = 0; i < arrCurrent.Length; i++)
        {
            arrCurrent[i](objs);
        }
    }
}
