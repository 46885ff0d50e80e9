using System;
using UpdateBaseConsole.Enum;

namespace UpdateBaseConsole.Events
{
    /// <summary>
    /// Событие изменения то что именно происходит в тот момент
    /// </summary>    
    public class StateEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed.
        /// </summary>
        private readonly State m_state;

        public StateEventArgs(State e)
        {
            m_state = e;
        }

        public State RealState
        {
            get
            {
                return m_state;
            }
        }
    }
}
