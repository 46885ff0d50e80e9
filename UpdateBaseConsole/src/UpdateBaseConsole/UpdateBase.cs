using System;
using System.Collections.Generic;
using System.Configuration;
using Oracle.ManagedDataAccess.Client;
using UpdateBase;
using UpdateBaseConsole.Events;
using UpdateBaseConsole.Enum;
using System.Data;

namespace UpdateBaseConsole
{
    /// <summary>
    /// Base for update jobs: shares one lazily opened connection and raises connection, work state
    /// and progress events.
    /// </summary>
    public abstract class UpdateBase
    {
        #region Для отображения состояния подключения
        /// <summary>
        /// Событие отображения состояния подключения
        /// </summary>
        public event Events.StateConnectHandler<StateConnectArgs> StateChange;
        protected virtual void OnStateChange(StateConnectArgs e)
        {
            // The handler is copied to a local first so an unsubscribe between the null test and
            // the call cannot cause a NullReferenceException.
            StateConnectHandler<StateConnectArgs> stateChange = StateChange;
            if (stateChange != null)
            {
                stateChange(e);
            }
        }
        #region Для отображения состояния
        /// <summary>
        /// Событие отображения состояния
        /// </summary>
        public event EventHandler<StateEventArgs> StateWorkerChange;

        protected virtual void OnStateWorkerChange(StateEventArgs e)
        {
            EventHandler<StateEventArgs> stateChange = StateWorkerChange;
            if (stateChange != null)
            {
                stateChange(this, e);
            }
        }
        #endregion
        #region Для вывода информации о процессе
        /// <summary>
        /// Событие отображения информации о процессе с передачей параметра
        /// </summary>
        public event EventHandler<InformationEventArgs> InformationChanged;
        /// <summary>
        /// Оригинальный метод создания свойства событиия : Информация о процессе изменилась
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnInformationChanged(InformationEventArgs e)
        {
            EventHandler<InformationEventArgs> temp = InformationChanged;
            if (temp == null)
                return;
            temp(this, e);

        }
        #endregion
        #endregion
        #region Подключение
        /// <summary>
        /// Соединение
        /// </summary>
        private OracleConnection m_connection;
        /// <summary>
        /// Событие изменения состояния подключения соединения
        /// </summary>       
        private void connection_StateChange(object sender, StateChangeEventArgs e)
        {
            // The sender is always the connection subscribed in GetConnect.
            OnStateChange(new StateConnectArgs(((OracleConnection)sender).DatabaseName, e.CurrentState));
        }
        /// <summary>
        /// Получение соединения с базой данных
        /// </summary>
        /// <returns></returns>
        public OracleConnection GetConnect()
        {
            // A new connection is built when none exists yet: the null-conditional makes
            // ConnectionString null, so IsNullOrEmpty is true. A closed existing connection is
            // also replaced.
            if (m_connection?.State == ConnectionState.Closed ||
                string.IsNullOrEmpty(m_connection?.ConnectionString))
            {                
                // Subscribers are told the connection is closed before the new one is created; the
                // database name is not known yet.
                OnStateChange(new StateConnectArgs(null, ConnectionState.Closed));
                // Загрузить настройки подключения из файла app.config
                var cs = ConfigurationManager.ConnectionStrings[LocalConst.ConnectionString];
                // The connection string name comes from LocalConst.ConnectionString, so the text
                // of this message must be kept in step with that constant.
                if (cs == null)
                    throw new Exception("Не найден ConnectionString с именем mainConnectOracle!");
                //
                m_connection = new OracleConnection(cs.ConnectionString);
                // Each replacement connection gets its own subscription, and the replaced object
                // keeps its handler.
                m_connection.StateChange += connection_StateChange;
            }
            // Opening here means every caller receives an open connection.
            if (m_connection.State == ConnectionState.Closed)
                m_connection.Open();

            return m_connection;
        }
        /// <summary>
        /// Закрытие соединения
        /// </summary>
        public void CloseConnection()
        {
            // Throws NullReferenceException if GetConnect has never been called.
            m_connection.Close();
        }
        #endregion        
        #region Общие методы и функции
        /// <summary>
        /// Создание комманды Oracle для выполнения соответсвующей проверки
        /// </summary> 
        /// <param name="con">ссылка на соединение</param>
        /// <param name="textSql">текст SQL запроса</param>      
        public static OracleCommand GetOracleCommand(OracleConnection con,string textSql)
        {
            // The command is tied to the given connection and the caller owns it and must dispose
            // of it.
            OracleCommand command = con.CreateCommand();
            command.CommandText = textSql;
            return command;
        }
        #endregion

        /// <summary>
        /// Reads head records; the dictionary carries query parameters such as those keyed by the
        /// LocalConst names.
        /// </summary>
        public abstract List<SvodHeadTransport> GetListSvodHead(Dictionary<string,object> value);
        /// <summary>
        /// Processes the records whose identifiers are listed.
        /// </summary>
        public abstract void Start(List<long> listIdent);
    }
}
