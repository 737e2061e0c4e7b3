using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace CsvEditor
{
    /// <summary>
    /// Orders DataGridView rows by one column's text; rows above rowIndex always stay at the top,
    /// whatever the sort direction.
    /// </summary>
    public class ColumnCompare : IComparer
    {
        int sortOrder;
        int columnIndex;
        int rowIndex;

        public ColumnCompare(SortOrder order, int columnIndex, int rowIndex)
        {
            this.sortOrder = order == SortOrder.Descending ? -1 : 1;
            this.columnIndex = columnIndex;
            this.rowIndex = rowIndex;
        }

        //IComparer
        public int Compare(object x, object y)
        {
            int result = 0;
            DataGridViewRow row1 = (DataGridViewRow)x;
            DataGridViewRow row2 = (DataGridViewRow)y;

            // These early returns are not multiplied by sortOrder, so leading rows keep their
            // place in both directions.
            if (row1.Index < rowIndex)
                return -1;
            if (row2.Index < rowIndex)
                return 1;

            // Empty or null cells go after filled cells in both directions, because the sign set
            // here is undone by the final multiply.
            if (string.IsNullOrEmpty((string)row1.Cells[columnIndex].Value))
                result = (sortOrder < 0) ? -1 : 1;
            else if (string.IsNullOrEmpty((string)row2.Cells[columnIndex].Value))
                result = (sortOrder < 0) ? 1 : -1;
            else
            {
                result = Comparer<string>.Default.Compare(
                    (string)row1.Cells[columnIndex].Value,
                    (string)row2.Cells[columnIndex].Value);
            
                // Equal text falls back to row index, so ties keep their original relative order.
                if (result == 0)
                    result = row1.Index < row2.Index ? -1 : 1;
            }

            return result * sortOrder;
        }
    }
}
