namespace UpdateBaseConsole
{
    /// <summary>
    /// Константы
    /// </summary>
    public static class LocalConst
    {        
        /// <summary>
        /// Must match the name of the entry in the connectionStrings section of app.config;
        /// GetConnect throws if it is absent.
        /// </summary>
        public const string ConnectionString = "mainConnectOracle";
        /// <summary>
        /// Изменение состояния документов при проверки (ИзменитьПередатьСтатус)
        /// </summary>
        public const string ChangeStatus = "changestatus";
        /// <summary>
        /// Доп колонки
        /// </summary>
        public const string NameAdditionalColumn = "AddColumn";
        /// <summary>
        /// Сортировки
        /// </summary>
        public const string NameParamSortColumn = "paramSortColumn";
        /// <summary>
        /// Фильтра
        /// </summary>
        public const string NameParamFilterColumn = "paramFilterColumn";
    }
}
