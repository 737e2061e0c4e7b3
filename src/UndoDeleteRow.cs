/*
 * Keeps the row objects from index to index + size - 1 so that Undo can reinsert them one by one
 * at their old positions, and Redo removes the same range again.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace CsvEditor
{
    /// <summary>
    /// 行削除操作
    /// </summary>
    public class UndoDeleteRow : IUndoInfo
    {
        private int index;
        private int size;
        private DataGridViewRow[] rows;
        /// <summary>
        /// This must be built before the rows are removed, because it reads them from the grid by
        /// position.
        /// </summary>
        public UndoDeleteRow(int index, int size, DataGridViewSimple dataGrid)
        {
            this.index = index;
            this.size = size;

            // 行情報退避
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int y = 0; y < size; ++y)
            {
                rows.Add(dataGrid.Rows[y + index]);
            }

            this.rows = rows.ToArray();
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            // 行情報復帰
            for (int y = 0; y < size; ++y)
            {
                dataGrid.Rows.Insert(index + y, rows[y]);
            }
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            dataGrid.RemoveRows(index, size);
        }
    }
}
