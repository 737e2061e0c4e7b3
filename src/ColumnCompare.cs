using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace CsvEditor
{
    /// <summary>
    /// Orders DataGridView rows by one column's text; rows above rowIndex always stay at the top,
    /// whatever the sort direction. Equal and empty keys keep the rows' order.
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

            // Rows above rowIndex keep their place and their order, in both directions.
            if (row1.Index < rowIndex || row2.Index < rowIndex)
                return row1.Index.CompareTo(row2.Index);

            // Empty or null cells go after filled cells in both directions, and keep their order
            // among themselves.
            bool empty1 = string.IsNullOrEmpty((string)row1.Cells[columnIndex].Value);
            bool empty2 = string.IsNullOrEmpty((string)row2.Cells[columnIndex].Value);
            if (empty1 || empty2)
                return empty1 == empty2 ? row1.Index.CompareTo(row2.Index) : (empty1 ? 1 : -1);

            result = Comparer<string>.Default.Compare(
                (string)row1.Cells[columnIndex].Value,
                (string)row2.Cells[columnIndex].Value) * sortOrder;

            // Equal text falls back to row index, so ties keep their original relative order in
            // both directions.
            if (result == 0)
                result = row1.Index.CompareTo(row2.Index);

            return result;
        }
    }
}
