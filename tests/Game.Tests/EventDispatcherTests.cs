using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Pages refresh through named events; they unregister with a new delegate of the same method
    /// (ShopTabTop, the pages' OnDestroy), so removal must match by target and method.
    /// </summary>
    public class EventDispatcherTests
    {
        List<string> m_arrCalls = new List<string>();

        object OnEvent(params object[] objs)
        {
            m_arrCalls.Add("A" + objs[0]);
            return null;
        }

        [Fact]
        public void DispatchReachesHandlersWithArgumentsAndANewDelegateUnregisters()
        {
            EventDispatcher kDispatcher = new EventDispatcher();
            kDispatcher.Regist("TEST_EVENT", new MyEventHandler(OnEvent));
            kDispatcher.Regist("TEST_EVENT", (object[] objs) =>
            {
                m_arrCalls.Add("B" + objs[0]);
                // Registered during a dispatch: it hears only the next one.
                kDispatcher.Regist("TEST_EVENT", (object[] o) => { m_arrCalls.Add("C" + o[0]); return null; });
                return null;
            });

            kDispatcher.DispatchEvent("TEST_EVENT", 1);
            Assert.Equal(new[] { "A1", "B1" }, m_arrCalls);

            kDispatcher.UnRegist("TEST_EVENT", new MyEventHandler(OnEvent));
            m_arrCalls.Clear();
            kDispatcher.DispatchEvent("TEST_EVENT", 2);
            Assert.Equal(new[] { "B2", "C2" }, m_arrCalls);

            kDispatcher.DispatchEvent("OTHER_EVENT", 3);
        }
    }
}
