/*
 * Wraps a delegate so listeners can be added and removed. Starting with an empty lambda keeps
 * Invoke non-null when there are no listeners.
 */
using System;

namespace Utils
{
    public class Event<TProc>
    {
        private System.Action<TProc> m_action = (a) => { };

        public Action<TProc> Invoke { get { return m_action; } }

        public void AddListener(Action<TProc> proc)
        {
            m_action += proc;
        }

        public void RemoveListener(Action<TProc> proc)
        {
            m_action -= proc;        
        }
    }
}
