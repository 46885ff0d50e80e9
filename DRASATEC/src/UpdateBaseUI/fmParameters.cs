using System.Windows.Forms;

namespace UpdateBaseUI
{
    /// <summary>
    /// Диалог параметров; модуль добавляет свою вкладку в mainTabControl
    /// </summary>
    public partial class fmParameters : Form
    {
        public fmParameters()
        {
            InitializeComponent();
        }
    }
}
