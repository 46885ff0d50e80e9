namespace UpdateBaseConsole
{
    /// <summary>
    /// Данные о колонке используемой для фильтра данных
    /// </summary>
    public class FilterColumn
    {
        /// <summary>
        /// Имя колонки
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// Значение
        /// </summary>
        public string Value { get; set; }
    }
}
