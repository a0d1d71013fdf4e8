using System.Windows.Forms;

namespace BulkUserDelete
{
    public class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// Fits the columns to the rows now shown.
        /// </summary>
        public void ForceResize()
        {
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
    }
}
