/*
 * Event data that reports a database name together with the current state of its connection.
 */
using System;
using System.Data;

namespace UpdateBaseConsole.Events
{
    public class StateConnectArgs : EventArgs
    {
        #region Поля
        private string m_nameBase;
        private ConnectionState m_connectionState;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Stores both values through the setters, and both stay writable after construction.
        /// </summary>
        public StateConnectArgs(String nameBase, ConnectionState connectionState)
        {
            NameBase = nameBase;
            ConnectionState = connectionState;
        }
        #endregion
        #region Свойства        
        /// <summary>
        /// Can be null, as when UpdateBase reports Closed before it creates a connection.
        /// </summary>
        public String NameBase
        {
            get    {
                return m_nameBase;
            }
            set  {
                m_nameBase = value;
            }
        }
        public ConnectionState ConnectionState
        {
            get  {
                return m_connectionState;
            }
            set  {
                m_connectionState = value;
            }
        }
        #endregion
    }
}
