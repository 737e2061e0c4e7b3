/*
 * Records an insertion of size rows at index: Undo removes that range through RemoveRows and Redo
 * inserts the rows again through InsertRows.
 */
namespace CsvEditor
{
    /// <summary>
    /// 行挿入操作
    /// </summary>
    public class UndoInsertRow : IUndoInfo
    {
        private int index;
        private int size;
        public UndoInsertRow(int index, int size)
        {
            this.index = index;
            this.size = size;
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            dataGrid.RemoveRows(index, size);
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            dataGrid.InsertRows(index, size);
        }
    }
}
