/*
 * Holds the state of one editor tab: a grid of CSV cells, its tab page, the file name, encoding,
 * delimiter, quoting style and undo history. LoadCsvFile detects the encoding and delimiter, sizes
 * the grid from a record count, fills the non-empty cells and then applies a saved grid layout.
 * SaveCsvFile writes the used rectangle of cells back with the chosen quoting and saves the
 * layout. Unsaved changes are found by comparing the undo entry at the current position with the
 * one remembered at the last save. The tab title gets a trailing asterisk when they differ.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CsvEditor
{
    /// <summary>
    /// Chooses how SaveCsvFile decides whether to wrap a cell in quotes. Auto wraps only when the
    /// value needs it, NonNumber wraps unless every character is a digit, and Full always wraps.
    /// </summary>
    public enum CellEncloseType
    {
        Auto,
        NonNumber,
        Full,
    }

    public class PageInfo : IDisposable
    {
        //ファイル名
        string fileName;
        //レイアウト名
        public string layoutName;
        //エンコード
        public Encoding fileEncode = Encoding.GetEncoding("shift-jis");
        //デリミタ設定
        public string fileDelimiter = ",";
        //セルの囲み設定
        public CellEncloseType cellEncloseType;
        //Undo情報
        public List<IUndoInfo> undoInfoList = new List<IUndoInfo>();
        //今何番目
        public int undoCurrent;
        //CSVを表示するデータグリッド
        public DataGridViewSimple dataGrid;
        //タブページ
        public TabPage tabPage;
        //保存直後のUndo情報
        IUndoInfo saveInfo;

        /// <summary>
        /// fileEncode starts as Shift-JIS and the delimiter as a comma until a load replaces them.
        /// </summary>
        public PageInfo(DataGridViewSimple dataGrid, TabPage tabPage)
        {
            this.dataGrid = dataGrid;
            this.tabPage = tabPage;
        }

        #region IDisposable メンバ

        /// <summary>
        /// Only the grid is disposed here; the tab page is not.
        /// </summary>
        public void Dispose()
        {
            dataGrid.Dispose();
        }

        #endregion

        //ファイル名
        public string FileName
        {
            get
            {
                return fileName;
            }

            // Setting the name also rebuilds the tab text and the layout file name. The layout
            // name is the bare file name plus .layout, so it does not depend on the file's folder.
            // A null name shows a fixed placeholder title and clears the layout name.
            set
            {
                fileName = value;
                if (fileName == null)
                {
                    tabPage.Text = "無題";
                    layoutName = null;
                }
                else
                {
                    tabPage.Text = Path.GetFileName(fileName);
                    layoutName = tabPage.Text + ".layout";
                }
                // The asterisk is appended after the base text is rebuilt, which is why
                // UpdateTitle only assigns FileName to itself.
                if (Changed) tabPage.Text += "*";
            }
        }


        //変更されたかどうか
        public bool Changed
        {
            get
            {
                // undoCurrent is treated as the count of entries before the current position.
                // undoInfoList[undoCurrent - 1] is therefore the latest applied change, or null
                // when everything is undone. For example, save at undoCurrent 3 and undo once:
                // entry 2 differs from saved entry 3, so the tab reads as changed. A redo makes
                // them equal again. An empty list always reads as unchanged.
                if (undoInfoList.Count > 0)
                    return saveInfo != ((undoCurrent == 0) ? null : undoInfoList[undoCurrent - 1]);
                return false;
            }
        }

        //タイトル更新
        public void UpdateTitle()
        {
            FileName = fileName;
        }

        //保存
        public void Saved()
        {
            //保存時点での情報を登録
            saveInfo = (undoCurrent == 0) ? null : undoInfoList[undoCurrent - 1];
            // Runs after saveInfo is set, so the title drops its asterisk.
            UpdateTitle();
        }

        //CSVファイルロード
        public void LoadCsvFile(string layoutFolder, string fileName)
        {
            // Set first so that layoutName exists for the layout load at the end.
            FileName = fileName;

            //読み込み
            bool dummy;
            EncodingOperation.EncodingJP encoding = EncodingOperation.EncodingJP.Unknown;

            // encoding starts as Unknown and receives the detected encoding by ref. Values not
            // matched in the switch leave fileEncode as it was, such as the initial Shift-JIS or
            // the encoding from an earlier load.
            string csvString = EncodingOperation.TextFileEncoding.LoadFromFile(fileName, ref encoding, false, out dummy);
            //エンコードを使う側に通知する
            switch (encoding)
            {
                case EncodingOperation.EncodingJP.ShiftJIS:
                case EncodingOperation.EncodingJP.ShiftJISWithBom:
                    fileEncode = Encoding.GetEncoding("shift-jis");
                    break;
                case EncodingOperation.EncodingJP.EucJP: 
                    fileEncode = Encoding.GetEncoding("euc-jp");
                    break;
                case EncodingOperation.EncodingJP.Iso2022Jp: 
                    fileEncode = Encoding.GetEncoding("iso-2022-jp"); 
                    break;
                case EncodingOperation.EncodingJP.UnicodeBigEndian: 
                    fileEncode = Encoding.BigEndianUnicode;   
                    break;
                case EncodingOperation.EncodingJP.Unicode:  
                    fileEncode = Encoding.Unicode;   
                    break;
                case EncodingOperation.EncodingJP.Utf7: 
                    fileEncode = Encoding.UTF7;   
                    break;
                case EncodingOperation.EncodingJP.Utf8:
                case EncodingOperation.EncodingJP.Utf8WithBom:
                    fileEncode = Encoding.UTF8;   
                    break;
            }

            //デリミタ取得
            fileDelimiter = ",";
            // A tab outside quoted fields makes the whole file tab-separated.
            if (System.Text.RegularExpressions.Regex.Replace(csvString, "\"[^\"]*\"", "").Contains("\t")) fileDelimiter = "\t";

            using (StringReader strm = new StringReader(csvString))
            {
                using (CsvParser parser = new CsvParser(strm))
                {
                    // The parser uses only the first character of fileDelimiter, while SaveCsvFile
                    // writes the whole string.
                    parser.Delimiter = fileDelimiter[0];
                    // Whitespace is not trimmed, so spaces in cells are kept as read.
                    parser.TrimWhiteSpace = false;

                    //行数からグリッドの行数を算出する
                    int lineNum = CsvParser.LineNum(new StringReader(csvString));
                    // The count comes from a second reader over the same string, so the parser's
                    // position is untouched. Eight spare rows are added beyond it: 100 records on
                    // a 50-row grid adds 58 rows.
                    if (lineNum > dataGrid.RowCount)
                    {
                        dataGrid.AddRows(lineNum - dataGrid.RowCount + 8);
                    }

                    int row = 0;
                    while (!parser.EndOfData)
                    {
                        string[] fields = parser.ReadFields();

                        // Columns grow on demand per record with eight spare, since the widest
                        // record is not known up front. For example, 12 fields on a 10-column grid
                        // adds 10 columns.
                        if (fields.Length > dataGrid.ColumnCount)
                        {
                            dataGrid.AddColumns(fields.Length - dataGrid.ColumnCount + 8);
                        }

                        int column = 0;
                        foreach (string field in fields)
                        {
                            // Empty fields are skipped, so those cells' Value is left untouched.
                            if (!string.IsNullOrEmpty(field))
                            {
                                dataGrid[column, row].Value = field;
                            }
                            column++;
                        }
                        row++;
                        // There is always at least one spare row below the last row written.
                        if (row + 1 >= dataGrid.RowCount)
                        {
                            dataGrid.AddRows(8);
                        }
                    }
                }
            }

            //レイアウトを反映
            GridLayout.Load(layoutFolder + layoutName, dataGrid, this);
        }


        //CSVファイルセーブ
        public void SaveCsvFile(string layoutFolder, string fileName)
        {
            FileName = fileName;

            //保存する行と列の大きさを決める
            int columnNum = 0;
            int rowNum = 0;
            // This first pass finds the smallest rectangle from the top-left corner that holds
            // every non-empty cell, so trailing spare rows and columns are not written. If the
            // last value is at column 3, row 9, then columnNum is 4 and rowNum is 10.
            for (int row = 0; row < dataGrid.RowCount; row++)
            {
                for (int column = 0; column < dataGrid.ColumnCount; column++)
                {
                    if (dataGrid[column, row].Value != null)
                    {
                        string val = dataGrid[column, row].Value.ToString();
                        if (val.Length > 0)
                        {
                            columnNum = Math.Max(columnNum, column + 1);
                            rowNum = Math.Max(rowNum, row + 1);
                        }
                    }
                }
            }

            // false makes the writer overwrite the file. It writes in the encoding detected at
            // load, or in the default.
            using (StreamWriter strm = new StreamWriter(fileName, false, fileEncode))
            {
                // Records end with CRLF, as on the system the files are made for, whatever
                // Environment.NewLine is.
                strm.NewLine = "\r\n";
                for (int row = 0; row < rowNum; row++)
                {
                    for (int column = 0; column < columnNum; column++)
                    {
                        if (dataGrid[column, row].Value != null)
                        {
                            string val = dataGrid[column, row].Value.ToString();
                            // A value containing a quote is enclosed under every setting, since
                            // Auto checks quote, NonNumber sees a non-digit and Full always
                            // encloses. Its quotes are therefore always doubled.
                            bool quote = val.Contains("\"");
                            //囲み判定
                            bool enclose = true;
                            switch (cellEncloseType)
                            {
                                // Auto encloses values that contain quotes, line feeds or tabs. It
                                // encloses commas only when the delimiter is a comma, while a tab
                                // is enclosed even in comma files.
                                case CellEncloseType.Auto:
                                    //"で囲む条件
                                    enclose = quote 
                                            || (val.Contains(",") && fileDelimiter == ","   )
                                            || (val.Contains("\n")  )
                                            || (val.Contains("\t"));
                                    break;
                                // Any non-digit counts as text here, so -5 and 1.5 are enclosed,
                                // while 123 and an empty value are not.
                                case CellEncloseType.NonNumber:
                                    //数値以外の場合"で囲む
                                    enclose = false;
                                    foreach (char c in val)
                                    {
                                        if (c < '0' || c > '9')
                                        {
                                            enclose = true;
                                            break;
                                        }
                                    }
                                    break;
                                case CellEncloseType.Full:
                                    //すべてを囲む
                                    enclose = true;
                                    break;
                            }

                            //エスケープ
                            if (enclose)
                            {
                                // Each embedded quote is doubled inside the wrapping quotes: a"b
                                // becomes "a""b".
                                val = "\"" + (quote ? val.Replace("\"", "\"\"") : val) + "\"";
                            }
                            strm.Write(val);
                        }
                        // Delimiters are written even after null cells, so every record has
                        // columnNum fields.
                        if (column < columnNum - 1)
                            strm.Write(fileDelimiter);
                    }
                    strm.WriteLine();
                }
            }

            //レイアウト保存
            GridLayout.Save(layoutFolder + layoutName, dataGrid, this);

            //保存を通知
            Saved();
        }

    }
}
