// Stand-in for the Unity engine: Coroutine and the yield instructions a coroutine waits on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_kOwner;
        internal IEnumerator m_kRoutine;
        internal string m_sMethodName;
        internal readonly Stack<IEnumerator> m_kStack = new Stack<IEnumerator>();
        internal object m_kWait;
        internal float m_fWaitUntil;
        internal int m_iYieldFrame;
        internal bool m_bDone;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_fSeconds;

        public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
