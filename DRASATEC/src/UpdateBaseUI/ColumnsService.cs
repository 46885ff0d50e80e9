using System.Collections.Generic;
using UpdateBaseConsole;

namespace UpdateBaseUI
{
    /// <summary>
    /// Колонки списка пакетов, зарегистрированные базовым окном и модулем
    /// </summary>
    public class ColumnsService
    {
        public List<DescriptionColumn> Columns { get; } = new List<DescriptionColumn>();

        public void AddColumn(DescriptionColumn column)
        {
            Columns.Add(column);
        }
    }
}
