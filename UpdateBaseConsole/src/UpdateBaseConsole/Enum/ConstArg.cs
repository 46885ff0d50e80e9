namespace UpdateBaseConsole.Enum
{
    /// <summary>
    /// Результат работы
    /// </summary>
    public enum TypeResult
    {
        /// <summary>
        /// Удачно
        /// </summary>
        Ok,
        /// <summary>
        /// Ошибка
        /// </summary>
        Error,
        /// <summary>
        /// Конец обработки
        /// </summary>
        End
    }
    /// <summary>
    /// Тип работы модуля
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Default value, since it is the first member of the enum.
        /// </summary>
        Waiting,
        /// <summary>
        /// Обработка
        /// </summary>
        Procesising
    }    
}
