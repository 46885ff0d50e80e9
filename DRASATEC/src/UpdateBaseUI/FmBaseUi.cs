/*
 * Shows module packages in a grid and uploads the marked ones. The module assigned to Update
 * supplies the rows through GetListSvodHead and runs uploads through Start, on a background
 * thread. It reports progress, worker state and connection state through three events; InvokeUi
 * moves each handler onto the UI thread. Update must be set before the form loads, because OnLoad
 * reads the list through it right away. Grid columns are built from columnsService by AddColumns,
 * and each column's Tag keeps its DescriptionColumn for reading rows and sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UpdateBaseConsole;
using UpdateBaseConsole.Enum;
using UpdateBaseConsole.Events;

namespace UpdateBaseUI
{
    /// <summary>
    /// Основное окно модуля выгрузки: список пакетов с отметкой, фильтр, сортировка,
    /// выгрузка отмеченных, сообщения о ходе работы и состояние обработки и подключения.
    /// </summary>
    public partial class FmBaseUi : Form
    {
        private UpdateBaseConsole.UpdateBase m_update;
        private Assembly m_assembly;
        /// <summary>
        /// The last sortable column whose header was clicked. Null means no sort parameter is sent.
        /// It changes only when another sortable header is clicked.
        /// </summary>
        private DescriptionColumn m_sortColumn;

        /// <summary>
        /// Колонки списка; модуль добавляет свои до вызова AddColumns
        /// </summary>
        protected readonly ColumnsService columnsService = new ColumnsService();

        /// <summary>
        /// Диалог параметров
        /// </summary>
        protected readonly fmParameters SFParam = new fmParameters();

        public FmBaseUi()
        {
            InitializeComponent();
            // Колонки, которые модуль заполняет и по которым фильтрует
            columnsService.AddColumn(new DescriptionColumn { Caption = "Мнемокод", FieldStorage = "agnabbr", IsAddColumn = true, IsFilter = true });
            // Columns without a Width use the DescriptionColumn default. Only this one sets 200.
            columnsService.AddColumn(new DescriptionColumn { Caption = "Наименование", FieldStorage = "agnname", IsAddColumn = true, IsFilter = true, Width = 200 });
            columnsService.AddColumn(new DescriptionColumn { Caption = "ИНН", FieldStorage = "agnidnumb", IsAddColumn = true, IsFilter = true });
            columnsService.AddColumn(new DescriptionColumn { Caption = "КПП", FieldStorage = "SREASON_CODE", IsAddColumn = true, IsFilter = true });
        }

        /// <summary>
        /// Модуль выгрузки; окно подписывается на его события
        /// </summary>
        public new UpdateBaseConsole.UpdateBase Update
        {
            get { return m_update; }
            set
            {
                m_update = value;
                // Each assignment adds handlers and removes none, so a module assigned earlier
                // keeps raising events into this form.
                m_update.InformationChanged += UpdateOnInformationChanged;
                m_update.StateWorkerChange += UpdateOnStateWorkerChange;
                m_update.StateChange += UpdateOnStateChange;
            }
        }

        /// <summary>
        /// Сборка модуля; заголовок окна - её имя и версия
        /// </summary>
        public Assembly Assembly
        {
            get { return m_assembly; }
            set
            {
                m_assembly = value;
                AssemblyName name = value.GetName();
                Text = name.Name + " " + name.Version;
            }
        }

        /// <summary>
        /// Создаёт колонки списка по зарегистрированным описаниям и заполняет выбор фильтра
        /// </summary>
        protected void AddColumns()
        {
            foreach (DescriptionColumn column in columnsService.Columns)
            {
                // Name is the storage field, and Tag holds the description that RefreshList and
                // the header click read. Programmatic sort mode stops the grid from sorting
                // itself, so order comes only from reloading with m_sortColumn.
                var gridColumn = new DataGridViewTextBoxColumn
                {
                    Name = column.FieldStorage,
                    HeaderText = column.Caption,
                    Width = column.Width,
                    ReadOnly = true,
                    SortMode = column.IsSortingColumn ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable,
                    Tag = column
                };
                dataGridView.Columns.Add(gridColumn);
                // The combo's DisplayMember is Caption, so each filter item shows its caption.
                if (column.IsFilter)
                    comboBoxFilter.Items.Add(column);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first load needs Update already assigned.
            RefreshList();
        }

        /// <summary>
        /// Перечитывает список пакетов с текущими фильтром и сортировкой
        /// </summary>
        private void RefreshList()
        {
            var param = new Dictionary<string, object>();
            // Пустое значение - без фильтра
            if (comboBoxFilter.SelectedItem is DescriptionColumn filter && !string.IsNullOrEmpty(textBoxFilter.Text))
                param.Add(LocalConst.NameParamFilterColumn, new FilterColumn { Column = filter.FieldStorage, Value = textBoxFilter.Text });
            if (m_sortColumn != null)
                param.Add(LocalConst.NameParamSortColumn, m_sortColumn);

            // Clearing the rows also drops all current marks.
            dataGridView.Rows.Clear();
            foreach (var head in Update.GetListSvodHead(param))
            {
                DataGridViewRow row = dataGridView.Rows[dataGridView.Rows.Add()];
                // buttonUpload_Click unboxes this value as long.
                row.Tag = head.Rn;
                // columnMark has no DescriptionColumn tag and is skipped. Fields missing from
                // addColumn leave the cell empty.
                foreach (DataGridViewColumn column in dataGridView.Columns)
                    if (column.Tag is DescriptionColumn description && head.addColumn.TryGetValue(description.FieldStorage, out object value))
                        row.Cells[column.Index].Value = value;
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridView.Columns[e.ColumnIndex].Tag is DescriptionColumn column && column.IsSortingColumn)
            {
                m_sortColumn = column;
                // Clicking the same header again reloads with the same sort. This code has no
                // direction toggle.
                RefreshList();
            }
        }

        private void buttonParameters_Click(object sender, EventArgs e)
        {
            SFParam.ShowDialog(this);
        }

        /// <summary>
        /// Выгрузка отмеченных пакетов в отдельном потоке
        /// </summary>
        private void buttonUpload_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit, so a mark just clicked is counted. Equals(value,
            // true) treats null as unmarked.
            dataGridView.EndEdit();
            List<long> marked = dataGridView.Rows.Cast<DataGridViewRow>()
                .Where(row => Equals(row.Cells[columnMark.Index].Value, true))
                .Select(row => (long)row.Tag).ToList();
            if (marked.Count == 0)
                return;
            // The local copy makes the thread use the module assigned at click time. IsBackground
            // lets the process exit without waiting for the upload.
            var update = Update;
            new Thread(() => update.Start(marked)) { IsBackground = true }.Start();
        }

        private void InvokeUi(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private void UpdateOnInformationChanged(object sender, InformationEventArgs e)
        {
            InvokeUi(() => listBoxMessages.Items.Add(string.Format("[{0}] {1} (Rn {2})", e.TypeResult, e.Information, e.Rn)));
        }

        private void UpdateOnStateWorkerChange(object sender, StateEventArgs e)
        {
            InvokeUi(() =>
            {
                bool waiting = e.RealState == State.Waiting;
                labelState.Text = waiting ? "Ожидание" : "Обработка";
                // Every state other than Waiting disables both buttons, which blocks a second
                // upload or a refresh while one runs.
                buttonUpload.Enabled = buttonRefresh.Enabled = waiting;
                // По окончании выгрузки список перечитывается
                if (waiting)
                    RefreshList();
            });
        }

        private void UpdateOnStateChange(StateConnectArgs e)
        {
            InvokeUi(() => labelConnect.Text = string.Format("Подключение: {0} {1}", e.ConnectionState, e.NameBase));
        }
    }
}
