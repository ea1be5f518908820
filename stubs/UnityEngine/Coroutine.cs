// Stand-in for the Unity engine (UnityEngine): a running coroutine. It runs to its first yield when started;
// null waits a frame, WaitForSeconds scaled time, WaitForSecondsRealtime real time, a nested IEnumerator or
// a Coroutine until it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour m_Owner;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal readonly string m_MethodName;
        internal bool m_Done;
        private int m_WaitFrame;
        private float m_WaitUntil = float.NegativeInfinity;
        private bool m_Realtime;
        private Coroutine m_WaitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.RemoveAll(c => ReferenceEquals(c, this));
        }

        internal bool Ready
        {
            get
            {
                if (m_Done || m_WaitFrame >= Time.frameCount) return false;
                if (m_WaitFor != null) return m_WaitFor.m_Done;
                return (m_Realtime ? Time.realtimeSinceStartup : Time.time) >= m_WaitUntil;
            }
        }

        /// <summary>Runs until the next yield that has to wait, or to the end.</summary>
        internal void Step()
        {
            m_WaitFor = null;
            m_WaitUntil = float.NegativeInfinity;
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) Stop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_WaitFrame = Time.frameCount;
                if (current is WaitForSeconds seconds)
                {
                    m_Realtime = false;
                    m_WaitUntil = Time.time + seconds.m_Seconds;
                }
                else if (current is WaitForSecondsRealtime real)
                {
                    m_Realtime = true;
                    m_WaitUntil = Time.realtimeSinceStartup + real.m_Seconds;
                }
                else if (current is Coroutine other)
                {
                    m_WaitFor = other;
                }
                return;
            }
        }
    }
}
