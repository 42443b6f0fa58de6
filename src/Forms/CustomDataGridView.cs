using System.Windows.Forms;

namespace Form_sizes
{
    /// <summary>Таблица окна размеров, аналитики и отчета по складу</summary>
    public class CustomDataGridView : DataGridView
    {
    }
}
