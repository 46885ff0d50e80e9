using System;
using UpdateBaseConsole.Enum;

namespace UpdateBaseConsole.Events
{
    /// <summary>
    /// Событие изменения состояния работы
    /// </summary>
    public class InformationEventArgs : EventArgs
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="d"></param>
        /// <param name="typeResult"></param>
        /// <param name="rn"></param>
        public InformationEventArgs(string d, TypeResult typeResult, long rn)
        {
            // Text shown to subscribers about the step that just ran.
            Information = d;
            TypeResult = typeResult;
            // Rn ties the message to one record so that results can be matched to it.
            Rn = rn;
        }

        /// <summary>
        /// Информация о получении долей
        /// </summary>
        public string Information { get; }
        /// <summary>
        /// Результат работы
        /// </summary>
        public TypeResult TypeResult { get; }
        /// <summary>
        /// Информация о НОМЕРЕ УЧЕТНОГО ДОКУМЕНТА
        /// </summary>
        public long Rn { get; }

    }

}
