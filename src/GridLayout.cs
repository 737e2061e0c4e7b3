/*
 * Saves a grid's column widths, row heights, frozen column and row, and the page's cell enclosure
 * type to an XML file, and applies them back later. Save copies those values from the grid and
 * PageInfo into a new GridLayout and writes its public fields with XmlSerializer. Load reads one
 * back, resets frozen indices that fall outside the grid to -1, then writes the values into the
 * page and the grid. Sizes are matched by position, so a file saved for a grid of another shape
 * still loads: only the leading columns and rows that exist in both are resized.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace CsvEditor
{
    /// <summary>
    /// データグリッドのレイアウト設定
    /// </summary>
    public class GridLayout
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        /// <param name="dataGrid">グリッド</param>
        public static void Save(string fileName, DataGridViewSimple dataGrid, PageInfo page)
        {
            GridLayout layout = new GridLayout();

            // 列切リデータ
            layout.widthArray = new short[dataGrid.ColumnCount];
            for (int i = 0; i < layout.widthArray.Length; ++i)
            {
                layout.widthArray[i] = (short)dataGrid.Columns[i].Width;
            }

            // 行切リデータ
            layout.heightArray = new short[dataGrid.RowCount];
            for (int i = 0; i < layout.heightArray.Length; ++i)
            {
                layout.heightArray[i] = (short)dataGrid.Rows[i].Height;
            }

            layout.frozenColumn = dataGrid.FrozenColumn;
            layout.frozenRow = dataGrid.FrozenRow;
            layout.cellEncloseType = page.cellEncloseType;

            // XmlSerializer writes the public fields declared at the end of the class, and
            // FileMode.Create replaces any existing file at the path.
            XmlSerializer serializer = new XmlSerializer(typeof(GridLayout));
            using (FileStream file = new FileStream(fileName, FileMode.Create))
            {
                serializer.Serialize(file, layout);
            }
        }

        /// <summary>
        /// 読込
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        /// <param name="dataGrid">グリッド</param>
        public static void Load(string fileName, DataGridViewSimple dataGrid, PageInfo page)
        {
            // If no layout file exists yet, the grid and page are left exactly as they are and
            // nothing is reported.
            if (!File.Exists(fileName))
            {
                return;
            }

            GridLayout layout = null;

            XmlSerializer serializer = new XmlSerializer(typeof(GridLayout));
            using (FileStream file = new FileStream(fileName, FileMode.Open))
            {
                layout = (GridLayout)serializer.Deserialize(file);
            }

            // 異常値補正
            if (layout.frozenColumn >= dataGrid.ColumnCount)
            {
                // A saved index at or past the end, for example 5 when the grid now has 3 columns,
                // becomes -1, which means nothing is frozen.
                layout.frozenColumn = -1;
            }
            if (layout.frozenRow >= dataGrid.RowCount)
            {
                layout.frozenRow = -1;
            }

            page.cellEncloseType = layout.cellEncloseType;

            // 列切リデータ
            int columnCount = System.Math.Min(dataGrid.ColumnCount, layout.widthArray.Length);
            // Only the first min(grid, saved) columns change: with 10 saved widths and 4 grid
            // columns, columns 0 to 3 are resized and the other 6 widths are ignored, while extra
            // grid columns keep their current width.
            for (int i = 0; i < columnCount; ++i)
            {
                dataGrid.Columns[i].Width = layout.widthArray[i];
            }

            // 行切リデータ
            int rowCount = System.Math.Min(dataGrid.RowCount, layout.heightArray.Length);
            for (int i = 0; i < rowCount; ++i)
            {
                dataGrid.Rows[i].Height = layout.heightArray[i];
            }

            dataGrid.FrozenColumn = layout.frozenColumn;
            dataGrid.FrozenRow = layout.frozenRow;
            // As well as storing the index on the grid, the column at that index is itself marked
            // Frozen, and a value of -1 skips this step.
            if (dataGrid.FrozenColumn >= 0)
            {
                dataGrid.Columns[dataGrid.FrozenColumn].Frozen = true;
            }
            if (dataGrid.FrozenRow >= 0)
            {
                dataGrid.Rows[dataGrid.FrozenRow].Frozen = true;
            }
        }
        /// <summary>
        /// -1 means nothing is frozen and is also the default when Load reads a file that has no
        /// frozen values; the fields are public so that XmlSerializer includes them.
        /// </summary>
        public int frozenColumn = -1;
        public int frozenRow = -1;

        public short[] widthArray;
        public short[] heightArray;
        public CellEncloseType cellEncloseType;

    }
}
