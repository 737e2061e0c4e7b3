namespace CsvEditor
{
    /// <summary>
    /// アンドゥの情報
    /// </summary>
    public interface IUndoInfo
    {
        //アンドゥ
        void Undo(DataGridViewSimple dataGrid);
        //リドゥ
        void Redo(DataGridViewSimple dataGrid);
    }
}
