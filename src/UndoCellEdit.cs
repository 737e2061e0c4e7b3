/*
 * Records one cell's value before and after an edit, by column and row index, and writes the old
 * value back on Undo and the new value on Redo.
 */
namespace CsvEditor
{
    /// <summary>
    /// 編集操作
    /// </summary>
    public class UndoCellEdit : IUndoInfo
    {
        private object prev;
        private object next;
        private int columnIndex;
        private int rowIndex;
        public UndoCellEdit(object prev, object next, int columnIndex, int rowIndex)
        {
            this.prev = prev;
            this.next = next;
            this.columnIndex = columnIndex;
            this.rowIndex = rowIndex;
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            // The indices are fixed, so they only point at the right cell while the grid has the
            // same shape as when the edit was made.
            dataGrid[columnIndex, rowIndex].Value = prev;
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            dataGrid[columnIndex, rowIndex].Value = next;
        }
    }
}
