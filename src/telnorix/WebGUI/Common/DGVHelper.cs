using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Records of a data grid view: the current one, its neighbours, their values.
    /// </summary>
    public static class DGVHelper
    {
        /// <summary>
        /// The row after the current one, or before it when the current row is the last (null when there is no other row).
        /// </summary>
        private static DataGridViewRow GetNextOrPrevRow(DataGridView dgv)
        {
            DataGridViewRow current = dgv.CurrentRow;
            if (current == null || dgv.Rows.Count < 2)
            {
                return null;
            }
            int index = current.Index < dgv.Rows.Count - 1 ? current.Index + 1 : current.Index - 1;
            return dgv.Rows[index];
        }

        public static object GetNextOrPrevRecordObject(DataGridView dgv)
        {
            DataGridViewRow row = GetNextOrPrevRow(dgv);
            return row == null ? null : row.DataBoundItem;
        }

        public static object GetNextOrPrevRecordValue(DataGridView dgv, string columnName)
        {
            DataGridViewRow row = GetNextOrPrevRow(dgv);
            return row == null ? null : row.Cells[columnName].Value;
        }

        public static object GetCurrentBoundObject(DataGridView dgv)
        {
            return dgv.CurrentRow == null ? null : dgv.CurrentRow.DataBoundItem;
        }

        /// <summary>
        /// Gets the value of a column in the current row (null when there is no current row).
        /// </summary>
        public static object GetFieldValue(DataGridView dgv, string columnName)
        {
            return dgv.CurrentRow == null ? null : dgv.CurrentRow.Cells[columnName].Value;
        }

        /// <summary>
        /// Makes a row the selected and current one.
        /// </summary>
        public static void SelectGridRecord(DataGridView dgv, int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < dgv.Rows.Count)
            {
                dgv.ClearSelection();
                dgv.Rows[rowIndex].Selected = true;
                dgv.CurrentCell = dgv.Rows[rowIndex].Cells[0];
            }
        }
    }
}
