/*
 * Takes a snapshot of the row objects in their order before a sort, along with the comparer that
 * was used. Undo rebuilds the grid from that snapshot and keeps the frozen row index and the
 * scroll position, while Redo sorts again with the same comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CsvEditor
{
    /// <summary>
    /// ソート操作
    /// </summary>
    public class UndoSort : IUndoInfo
    {
        private DataGridViewRow[] rows;
        private IComparer comparer;
        /// <summary>
        /// This must be built before sorting, because the row order captured here is the order that
        /// Undo restores.
        /// </summary>
        public UndoSort(IComparer comparer, DataGridViewSimple dataGrid)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < dataGrid.RowCount; ++i)
            {
                rows.Add(dataGrid.Rows[i]);
            }
            this.rows = rows.ToArray();
            this.comparer = comparer;
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            int frozenRow = dataGrid.FrozenRow;
            int firstDisplayedScrollingRowIndex = dataGrid.FirstDisplayedScrollingRowIndex;

            // Frozen flags are cleared before the rows are removed and re-added, then the saved
            // frozen index is reapplied, so whichever row sits at that index in the restored order
            // becomes the frozen one.
            dataGrid.FrozenRow = -1;

            for (int i = 0; i < dataGrid.RowCount; ++i)
            {
                if (rows[i].Frozen)
                {
                    rows[i].Frozen = false;
                }
            }

            dataGrid.Rows.Clear();
            dataGrid.Rows.AddRange(rows);

            dataGrid.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
            dataGrid.FrozenRow = frozenRow;
            if (frozenRow >= 0)
            {
                rows[frozenRow].Frozen = true;
            }
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            dataGrid.Sort(comparer);
        }
    }
}
