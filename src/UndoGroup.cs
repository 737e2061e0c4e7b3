/*
 * Bundles several undo entries into one: Undo walks them from last to first so each step sees the
 * grid as that step left it, and Redo replays them in their original order.
 */
namespace CsvEditor
{
    /// <summary>
    /// 複合操作
    /// </summary>
    public class UndoGroup : IUndoInfo
    {
        private IUndoInfo[] group;
        public UndoGroup(IUndoInfo[] group)
        {
            this.group = group;
        }
        public void Undo(DataGridViewSimple dataGrid)
        {
            for (int i = group.Length - 1; i >= 0; i--)
            {
                group[i].Undo(dataGrid);
            }
        }
        public void Redo(DataGridViewSimple dataGrid)
        {
            foreach (IUndoInfo undo in group)
            {
                undo.Redo(dataGrid);
            }
        }
    }
}
