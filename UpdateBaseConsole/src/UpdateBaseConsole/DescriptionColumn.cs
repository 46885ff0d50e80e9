namespace UpdateBaseConsole
{
    /// <summary>
    /// Описание колонки
    /// </summary>
    public class DescriptionColumn
    {
        /// <summary>
        /// Наименование колонки
        /// </summary>
        public string Name { get; set; }        
        /// <summary>
        /// Заголовок(title) компонента
        /// </summary>
        public string Caption { get; set; }
        private bool _isAddColumn;
        /// <summary>
        /// Колонка используется как дополнительная
        /// Например для объединения таблиц
        /// </summary>
        public bool IsAddColumn
        {
            get { return _isAddColumn; }
            set { _isAddColumn = value; }
        }
        /// <summary>
        /// Значение хранения колонки хранилищем SQL
        /// </summary>
        public string FieldStorage { get; set; }
        private bool _isSortingColumn;
        /// <summary>
        /// Колонка используется в качестве сортировки
        /// </summary>
        public bool IsSortingColumn
        {
            get { return _isSortingColumn;}
            set { _isSortingColumn = value;  }
        }

        private int _width;
        /// <summary>
        /// Ширина колонки
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private bool _isFilter;
        /// <summary>
        /// Используется как фильтр
        /// </summary>
        public bool IsFilter
        {
            get { return _isFilter; }
            set { _isFilter = value; }
        }

        /// <summary>
        /// Defaults: no extra, sorting or filter role and a width of 100.
        /// </summary>
        public DescriptionColumn()
        {
            _isAddColumn = false;
            _isSortingColumn = false;
            _isFilter = false;
            // Width 100 applies until a caller sets another value.
            _width = 100;
        }
    }
}
