using System.Windows.Forms;

namespace DRASATECConsoleUI
{
    /// <summary>
    /// Шаблон вкладки параметров модуля ЕГИССО: первый элемент формы - панель с полями
    /// </summary>
    public partial class fmTemplateParam : Form
    {
        public fmTemplateParam()
        {
            InitializeComponent();
        }
    }
}
