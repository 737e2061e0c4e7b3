/*
 * Records an insertion of size columns at index: Undo removes that same range and Redo asks the
 * grid to insert that many columns at index again.
 */
namespace CsvEditor
{
    /// <summary>
    /// 列挿入操作
    /// </summary>
    public class UndoInsertColumn : IUndoInfo
    {
        private int index;
        private int size;
        public UndoInsertColumn(int index, int size)
        {
            this.index = index;
            this.size = size;
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            dataGrid.RemoveColumns(index, size);
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            dataGrid.InsertColumns(index, size);
        }
    }
}
