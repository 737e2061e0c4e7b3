/*
 * Keeps the column objects and cells of size columns starting at index, captured before they are
 * deleted. Undo reinserts the columns at the same positions and then copies each saved cell value
 * back, and Redo deletes the same range again.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace CsvEditor
{
    /// <summary>
    /// 列削除操作
    /// </summary>
    public class UndoDeleteColumn : IUndoInfo
    {
        private int index;
        private int size;
        private DataGridViewColumn[] columns;
        private DataGridViewCell[,] cells;
        /// <summary>
        /// This must run while the columns are still in the grid, because it reads them by
        /// position, and index + size must not exceed ColumnCount.
        /// </summary>
        public UndoDeleteColumn(int index, int size, DataGridViewSimple dataGrid)
        {
            this.index = index;
            this.size = size;

            // 列情報退避
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            for (int x = 0; x < size; ++x)
            {
                columns.Add(dataGrid.Columns[x + index]);
            }

            this.columns = columns.ToArray();

            // セル情報退避
            cells = new DataGridViewCell[this.columns.Length, dataGrid.RowCount];
            for (int x = 0; x < size; ++x)
            {
                for (int y = 0; y < dataGrid.RowCount; ++y)
                {
                    cells[x, y] = dataGrid[x + index, y];
                }
            }
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            // 列情報復帰
            for (int x = 0; x < size; ++x)
            {
                // Inserting in increasing order puts saved column x at index + x; for example,
                // index 2 with size 3 restores columns to positions 2, 3 and 4.
                dataGrid.Columns.Insert(index + x, columns[x]);
            }

            // セル情報復帰
            for (int x = 0; x < size; ++x)
            {
                for (int y = 0; y < dataGrid.RowCount; ++y)
                {
                    // Values are put back after the columns exist, into the cells the insert
                    // created; Mono's grid adds a cell instead of replacing one that is set.
                    dataGrid[x + index, y].Value = cells[x, y].Value;
                }
            }
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            dataGrid.RemoveColumns(index, size);
        }
    }
}
