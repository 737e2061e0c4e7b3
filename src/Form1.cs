/*
 * Hosts a tabbed grid editor for delimited text: each tab pairs a DataGridViewSimple with a
 * PageInfo in pageInfoList, and currentPageIndex picks the page that CurrentPage, CurrentDataGrid
 * and nearly every handler act on. Edits are recorded through AddUndoCellEdit and AddUndoInfo into
 * that page's undo list. Operations that touch many cells gather their entries in a scratch list
 * and push them as one UndoGroup. textBox1, laid over toolStrip2, works as a formula bar:
 * dataGrid_CurrentCellChanged fills it from the current cell, typing writes back, and leaving it
 * records one undo entry. The constructor reads or creates config.xml and opens the command-line
 * files; FormClosing asks about each changed page, saves layouts and writes the config again.
 */
using System;

using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace CsvEditor
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Number of columns NewCsvFile gives a fresh page.
		/// </summary>
		private const int COLUMN_SIZE = 32;
		/// <summary>
		/// Number of rows on a fresh page. ROW_SIZE / 8, that is 8, is also the step by which paste
		/// grows the grid, for rows and for columns alike.
		/// </summary>
		private const int ROW_SIZE = 64;

		/// <summary>
		/// Caption of the save prompt. The designer also uses it as the form's first title, before
		/// UpdateTitle replaces it.
		/// </summary>
		private const string TITLE = "MelteFen";
		private VersionForm versionForm = new VersionForm();
		/// <summary>
		/// Options shared by search, next/previous search and replace. When config.xml exists, the
		/// constructor swaps in the instance stored there.
		/// </summary>
		private SearchInfo searchInfo = new SearchInfo();
		/// <summary>
		/// Public, so the search and replace dialogs, which are constructed with this form, can
		/// reach the same options object.
		/// </summary>
		public SearchInfo SearchInfo
		{
			get
			{
				return searchInfo;
			}
			set
			{
				searchInfo = value;
			}
		}
		/// <summary>
		/// One entry per open tab, kept in the same order as tabControl1's pages because pages are
		/// added to and removed from both together.
		/// </summary>
		private List<PageInfo> pageInfoList = new List<PageInfo>();
		/// <summary>
		/// -1 until the first page exists. The handlers keep it on the selected tab, while
		/// ShowSaveMessage, 全て保存 and 全て閉じる point it at other pages for a while.
		/// </summary>
		private int currentPageIndex = -1;
		/// <summary>
		/// Null only while currentPageIndex is -1. The handlers use it without a null check, which
		/// holds because the constructor opens a page and closing the last page keeps or replaces
		/// it.
		/// </summary>
		private PageInfo CurrentPage
		{
			get
			{
				if ( currentPageIndex < 0 ) return null;
				return pageInfoList[currentPageIndex];
			}
		}
		private DataGridViewSimple CurrentDataGrid
		{
			get
			{
				if ( currentPageIndex < 0 ) return null;
				return CurrentPage.dataGrid;
			}
		}

		/// <summary>
		/// Dialogs are created once in the constructor. The search and replace forms are rebuilt on
		/// demand after they have been disposed.
		/// </summary>
		private SearchForm searchForm;
		private ReplaceForm replaceForm;
		private PropertyForm propertyForm;
		private InsertForm insertForm;
		private DeleteForm deleteForm;
		/// <summary>
		/// Formula bar: a multiline text box that mirrors the current cell and can edit it
		/// directly.
		/// </summary>
		private TextBoxSimple textBox1;
		/// <summary>
		/// Ends with a separator, so layout names are appended to it directly.
		/// </summary>
		private string layoutFolder;
		private Config config;
		/// <summary>
		/// config.xml beside the executable. It is read in the constructor and rewritten when the
		/// form closes.
		/// </summary>
		private string configName;


		public Form1(string[] fileNames)
		{
			// Created before InitializeComponent so that it exists when the controls are
			// rearranged below.
			textBox1 = new TextBoxSimple();
			InitializeComponent();

			// Rebuilding the collection with textBox1 first puts it at the front of the z-order,
			// so it draws over toolStrip2 where toolStrip2_SizeChanged places it. The other
			// controls keep their relative order, and with it their docking.
			Control[] controls = new Control[Controls.Count];
			for ( int i = 0; i < controls.Length; ++i )
			{
				controls[i] = Controls[i];
			}
			Controls.Clear();
			Controls.Add( textBox1 );
			Controls.AddRange( controls );

			// The layout folder sits beside the executable and is created on the first run.
			layoutFolder = Path.GetDirectoryName(Application.ExecutablePath) + "\\layout\\";
			if ( !Directory.Exists(layoutFolder) ) Directory.CreateDirectory( layoutFolder );

			// All five dialogs exist before config is read, because the saved layouts below are
			// applied to them.
			searchForm = new SearchForm( this );
			replaceForm = new ReplaceForm( this );
			propertyForm = new PropertyForm( this );
			insertForm = new InsertForm( this );
			deleteForm = new DeleteForm( this );

			configName = Path.GetDirectoryName(Application.ExecutablePath) + "\\config.xml";
			// A saved config restores every window's layout and the search options.
			if ( File.Exists(configName) )
			{
				config = Config.Deserialize( configName );
				config.mainFormLayout.Apply ( this );
				config.searchFormLayout.Apply( searchForm );
				// The replace form takes only the search form's location, so the two dialogs
				// appear in the same place.
				config.searchFormLayout.ApplyLocation( replaceForm );
				config.versionFormLayout.Apply( versionForm );
				config.propertyFormLayout.ApplyLocation( propertyForm );
				// These two layouts may be null in a deserialized config; they are then skipped
				// and the dialogs keep their defaults.
				if ( config.insertFormLayout != null ) config.insertFormLayout.Apply( insertForm );
				if ( config.deleteFormLayout != null ) config.deleteFormLayout.Apply( deleteForm );
				this.SearchInfo = config.searchInfo;

				// Manual start positions keep the locations just applied; any other StartPosition
				// would place the forms itself when they are shown.
				this.StartPosition = FormStartPosition.Manual;
				searchForm.StartPosition = FormStartPosition.Manual;
				replaceForm.StartPosition = FormStartPosition.Manual;
				versionForm.StartPosition = FormStartPosition.Manual;
				propertyForm.StartPosition = FormStartPosition.Manual;
				insertForm.StartPosition = FormStartPosition.Manual;
				deleteForm.StartPosition = FormStartPosition.Manual;
			}
			else
			{
				// First run: a default config is passed through ApplyConfig and written at once,
				// so the next start takes the branch above.
				config = new Config();
				ApplyConfig( false );
				config.Serialize( configName );
			}
			// As owner, this form keeps the version dialog above it.
			versionForm.Owner = this;
						
			// The first filter accepts .csv and .txt together; the save dialog has no such
			// combined entry.
			openFileDialog1.Filter = "読み込み可能ファイル (*.csv; *.txt)|*.csv;*.txt|" +
				"Csvファイル (*.csv)|*.csv|" +
				"テキストファイル (*.txt)|*.txt|" +
				"すべてのファイル (*.*)|*.*";
			openFileDialog1.FilterIndex = 0;
			openFileDialog1.FileName = "";
			saveFileDialog1.Filter = "Csvファイル (*.csv)|*.csv|" +
				"テキストファイル (*.txt)|*.txt|" +
				"すべてのファイル (*.*)|*.*";
			saveFileDialog1.FilterIndex = 0;
			saveFileDialog1.FileName = "";

			// The formula bar's handlers are attached in code because the designer does not create
			// this text box.
			textBox1.Enter += textBox1_Enter;
			textBox1.Leave += textBox1_Leave;
			textBox1.TextChanged += textBox1_TextChanged;
			textBox1.PreviewKeyDown += textBox1_PreviewKeyDown;
			textBox1.Multiline = true;
			textBox1.Margin = new Padding(2, 1, 2, 1);

			// Each command-line file gets its own tab through LoadCsvFile, which creates the page
			// itself. An empty argument list opens one untitled page instead.
			if ( fileNames.Length > 0 )
			{
				foreach ( string filename in fileNames )
				{
					LoadCsvFile( filename );
				}
			}
			else
			{
				NewCsvFile();
			}
		}

		public void ApplyConfig( bool replaceFormClosing)
		{
			// The replace form shares the search form's saved layout. When it is the one open, its
			// position is copied to the search form before config.Apply receives the forms.
			if ( replaceFormClosing ) searchForm.Location = replaceForm.Location;
			config.Apply( this, searchForm, versionForm, propertyForm, insertForm, deleteForm );
		}

		private void UpdateTitle()
		{
			// Needs a current page. An untitled page (null FileName) shows the untitled label; any
			// other page shows its full file name. Either is followed by the product name.
			this.Text = ( CurrentPage.FileName == null ? "無題" : CurrentPage.FileName ) + " - MelteFen";
		}

		/// <summary>
		/// Every grid is wired to the same handlers on this form, which tell the grids apart by
		/// sender or act on CurrentDataGrid.
		/// </summary>
		private DataGridViewSimple CreateDataGridView()
		{
			DataGridViewSimple dataGrid = new DataGridViewSimple();

			dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

			dataGrid.EnableHeadersVisualStyles = false;
			dataGrid.Location = new System.Drawing.Point(263, 68);
			dataGrid.Name = "dataGridView1";
			dataGrid.RowTemplate.Height = 21;
			dataGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dataGrid.Dock = DockStyle.Fill;
			dataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGrid.RowHeadersWidth = 52;
			// With no user-added new row, rows come only from code: NewCsvFile, paste growth,
			// inserts and Enter on the last row from the formula bar.
			dataGrid.AllowUserToAddRows = false;
			dataGrid.KeyDown += new KeyEventHandler( dataGridView1_KeyDown);
			dataGrid.CellValidating += new DataGridViewCellValidatingEventHandler( dataGridView1_CellValidating );
			dataGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler( dataGridView1_CellBeginEdit );
			dataGrid.CellEndEdit += new DataGridViewCellEventHandler( dataGridView1_CellEndEdit );
			dataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler( dataGridView1_EditingControlShowing );
			dataGrid.CurrentCellChanged += new EventHandler( dataGrid_CurrentCellChanged );
			// Cells and HeaderMenuStrip get the cut, copy and paste menu. Row and column headers
			// get the menu that also holds insert, insert copied cells and delete.
			dataGrid.CellMenuStrip = contextMenuStrip1;
			dataGrid.HeaderMenuStrip = contextMenuStrip1;
			dataGrid.ColumnHeaderMenuStrip = contextMenuStrip2;
			dataGrid.RowHeaderMenuStrip = contextMenuStrip2;

			return dataGrid;
		}

		private void AddPage( string title )
		{
			TabPage tabPage = new TabPage();
			DataGridViewSimple dataGrid = CreateDataGridView();
			tabPage.Controls.Add( dataGrid );

			tabPage.Text = title;
			tabPage.Name = tabControl1.TabPages.Count.ToString();
			tabControl1.TabPages.Add( tabPage );
			pageInfoList.Add( new PageInfo( dataGrid, tabPage ) );

			currentPageIndex = pageInfoList.Count - 1;

			// The page is already in pageInfoList, so a SelectedIndexChanged raised by this
			// assignment can find it. The direct call below refreshes menus, title and formula bar
			// even when the selection did not change.
			tabControl1.SelectedTab = tabPage;
			tabControl1_SelectedIndexChanged( tabControl1, null );
		}

		/// <summary>
		/// A right-click anywhere on the tab control opens the save/close menu at the pointer. Its
		/// items act on CurrentPage, the selected tab.
		/// </summary>
		private void tabPage_MouseDown( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Right )
			{
				TabControl tabControl = (TabControl)sender;
				tabControl.Focus();
				this.contextMenuStrip3.Show( tabControl, e.Location );
			}
		}

		/// <summary>
		/// An untitled page with no changes is selected instead of adding another, so repeated New
		/// commands and the load path share one empty tab.
		/// </summary>
		private void NewCsvFile()
		{
			foreach ( PageInfo pageInfo in pageInfoList )
			{
				if ( !pageInfo.Changed && pageInfo.FileName == null )
				{
					tabControl1.SelectedTab = pageInfo.tabPage;
					return;
				}
			}

			// A fresh page defaults to Shift-JIS encoding and a comma delimiter. Its grid is
			// rebuilt to 32 columns by 64 rows with an empty undo history.
			AddPage( "無題" );
			CurrentPage.FileName = null;
			CurrentPage.fileEncode = Encoding.GetEncoding( "shift-jis" );
			CurrentPage.fileDelimiter = ",";
			CurrentDataGrid.Columns.Clear();
			CurrentDataGrid.Rows.Clear();
			CurrentDataGrid.AddColumns( COLUMN_SIZE );
			CurrentDataGrid.AddRows( ROW_SIZE );
			// Clearing the list and zeroing undoCurrent together keep 0 ≤ undoCurrent ≤
			// undoInfoList.Count, which Undo, Redo and AddUndoInfo rely on.
			CurrentPage.undoInfoList.Clear();
			CurrentPage.undoCurrent = 0;
			UpdateUndoMenuEnable();
			UpdateWindowFrameFrozen();
			UpdateTitle();
			// Called directly with null event arguments, as throughout this form, to refresh the
			// formula bar and the cell-address label.
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		/// <summary>
		/// Public entry for opening a file in a tab. A path that is already open, compared as a
		/// plain string, only selects its tab. Otherwise NewCsvFile supplies a tab, reusing an
		/// untouched untitled one, and the page reads the file, with layoutFolder passed along.
		/// </summary>
		public void LoadCsvFile( string fileName )
		{
			foreach ( PageInfo pageInfo in pageInfoList )
			{
				if ( pageInfo.FileName == fileName )
				{
					tabControl1.SelectedTab = pageInfo.tabPage;
					return;
				}
			}

			NewCsvFile();
			CurrentPage.LoadCsvFile( layoutFolder, fileName );

			UpdateWindowFrameFrozen();
			UpdateTitle();
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		/// <summary>
		/// The title is refreshed because Save As can change the page's file name.
		/// </summary>
		private void SaveCsvFile( string fileName )
		{
			CurrentPage.SaveCsvFile( layoutFolder, fileName );
			UpdateTitle();
		}

		/// <summary>
		/// PauseSelectionChanged is set only around the DataGridViewSimple call that marks the
		/// whole column; FullRowSelect does the same for a row.
		/// </summary>
		private void FullColumnSelect( int columnIndex )
		{
			CurrentDataGrid.PauseSelectionChanged = true;
			
			CurrentDataGrid.FullColumnSelectChange( columnIndex, true );
			CurrentDataGrid.PauseSelectionChanged = false;
		}

		private void FullRowSelect( int rowIndex )
		{
			CurrentDataGrid.PauseSelectionChanged = true;

			CurrentDataGrid.FullRowSelectChange( rowIndex, true );
			
			CurrentDataGrid.PauseSelectionChanged = false;
		}

		private void NewToolStripMenuItem_Click( object sender, EventArgs e )
		{
			NewCsvFile();
		}

		private void OpenToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( openFileDialog1.ShowDialog() == DialogResult.OK )
			{
				LoadCsvFile( openFileDialog1.FileName );
			}
		}

		/// <summary>
		/// Shared by the menu, toolbar, tab menu and Ctrl+S. ShowSaveMessage and 全て保存 also call it,
		/// aiming it at another page by moving currentPageIndex. An untitled page goes through the
		/// Save As dialog instead.
		/// </summary>
		private void SaveToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentPage.FileName == null )
			{
				SaveAsToolStripMenuItem_Click( sender, e );
				return;
			}
			SaveCsvFile( CurrentPage.FileName );
		}

		private void SaveAsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// Cancelling the dialog leaves the page unsaved and unchanged.
			if ( saveFileDialog1.ShowDialog() == DialogResult.OK )
			{
				SaveCsvFile( saveFileDialog1.FileName );
			}
		}

		private void ExitToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void Form1_DragDrop( object sender, DragEventArgs e )
		{
			// Focus goes to the grid first. Each dropped path then opens in its own tab, or
			// selects the tab that already holds it.
			CurrentDataGrid.Focus();
			if ( e.Data.GetDataPresent(DataFormats.FileDrop) )
			{
				string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
				foreach ( string filename in fileNames )
				{
					LoadCsvFile( filename );
				}
			}
		}

		private void Form1_DragEnter( object sender, DragEventArgs e )
		{
			// Only file drops are accepted; anything else shows the no-drop cursor.
			if ( e.Data.GetDataPresent(DataFormats.FileDrop) )
				e.Effect = DragDropEffects.All;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Cut is a copy followed by clearing each selected cell.
		/// </summary>
		private void CutToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Clipboard.SetDataObject( CurrentDataGrid.GetClipboardContent() );

			// Each cleared cell adds an entry to a local list; passing undoList.Count as current
			// simply appends. The list becomes one UndoGroup, so a single Undo restores the whole
			// selection.
			List<IUndoInfo> undoList = new List<IUndoInfo>();
			foreach ( DataGridViewCell cell in CurrentDataGrid.SelectedCells )
			{
				AddUndoCellEdit( undoList, undoList.Count, cell.Value, null, cell.ColumnIndex, cell.RowIndex );
				cell.Value = null;
			}
			AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		private void CopyToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Clipboard.SetDataObject(CurrentDataGrid.GetClipboardContent());
		}

		/// <summary>
		/// Starts from the current cell. A selected cell replaces the running candidate when it
		/// lies in a lower column, or otherwise in a lower row. The result anchors paste and
		/// freezing.
		/// </summary>
		private DataGridViewCell GetSelectedCellLeftTop( DataGridView dataGrid )
		{
			DataGridViewCell leftTopCell = dataGrid.CurrentCell;
			foreach ( DataGridViewCell cell in dataGrid.SelectedCells )
			{
				if ( leftTopCell.ColumnIndex > cell.ColumnIndex ) leftTopCell = cell;
				else if ( leftTopCell.RowIndex > cell.RowIndex ) leftTopCell = cell;
			}
			return leftTopCell;
		}

		/// <summary>
		/// Pastes tab-separated clipboard text at the selection and puts the undo entries into
		/// undoList at current as a single group. Callers pass either the page's list or a scratch
		/// list that merges this paste with an insert.
		/// </summary>
		private void PasteClipboardData( List<IUndoInfo> undoList, int current )
		{
			// With nothing selected or no text on the clipboard, nothing changes and no undo entry
			// is added.
			if ( CurrentDataGrid.SelectedCells.Count == 0 ) return;

			string clipboardStr = Clipboard.GetText();
			if ( string.IsNullOrEmpty( clipboardStr ) ) return;

			DataGridViewCell leftTopCell = GetSelectedCellLeftTop( CurrentDataGrid );

			List<IUndoInfo> tmpUndoList = new List<IUndoInfo>();

			StringReader sr = new StringReader( clipboardStr );
			int width = 0;
			int height = 0;
			using ( CsvParser csv = new CsvParser( sr ) )
			{
				// Tab as field separator matches the text format of
				// DataGridView.GetClipboardContent. Whitespace is kept, so cell text survives a
				// copy and paste.
				csv.Delimiter = '\t';
				csv.TrimWhiteSpace = false;
				int rowIndex = leftTopCell.RowIndex;
				// The grid grows ahead of the write position. Whenever the next index reaches the
				// last row or column, 8 more (ROW_SIZE / 8) are added, so a block of any size
				// fits.
				if ( rowIndex + 1 >= CurrentDataGrid.RowCount ) CurrentDataGrid.Rows.Add( ROW_SIZE / 8 );
				while ( !csv.EndOfData )
				{
					int columnIndex = leftTopCell.ColumnIndex;
					string[] datas = csv.ReadFields();
					foreach ( string s in datas )
					{
						AddUndoCellEdit( tmpUndoList, tmpUndoList.Count, CurrentDataGrid[columnIndex, rowIndex].Value, s, columnIndex, rowIndex );
						CurrentDataGrid[columnIndex, rowIndex].Value = s;
						++columnIndex;
						if ( columnIndex + 1 >= CurrentDataGrid.ColumnCount ) CurrentDataGrid.AddColumns( ROW_SIZE / 8 );
					}
					++rowIndex;
					// width and height are the clipboard block's size: the field count of the
					// longest line and the number of lines.
					width = Math.Max( width, datas.Length );
					++height;
					if ( rowIndex + 1 >= CurrentDataGrid.RowCount ) CurrentDataGrid.AddRows( ROW_SIZE / 8 );
				}
			}

			// Tiling: when the selected range is a whole multiple of the block in both directions,
			// each cell outside the first block copies the cell at the same offset inside it.
			// Example: fields a and b on one line (width 2, height 1) with 4×2 cells selected:
			// (2,0)=a and (3,0)=b, and row 1 repeats a b a b.
			MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
			if ( ( range.maxColumn - range.minColumn + 1 ) % width == 0 && ( range.maxRow - range.minRow + 1 ) % height == 0 )
			{
				for ( int i = range.minRow; i <= range.maxRow; ++i )
				{
					// j is the source row inside the first block and l below is the source column,
					// each found by modulo against the block size.
					int j = ( i - range.minRow ) % height + range.minRow;
					for ( int k = range.minColumn; k <= range.maxColumn; ++k )
					{
						// Cells of the first block were already written by the parse loop and are
						// skipped here.
						if ( i >= range.minRow + height || k >= range.minColumn + width )
						{
							int l = ( k - range.minColumn ) % width + range.minColumn;
							AddUndoCellEdit( tmpUndoList, tmpUndoList.Count, CurrentDataGrid[k, i].Value, CurrentDataGrid[l, j].Value, k, i );
							CurrentDataGrid[k, i].Value = CurrentDataGrid[l, j].Value;
						}
					}
				}
			}

			// An undo step is added only if a cell actually changed, so pasting identical text
			// adds none.
			if ( tmpUndoList.Count > 0 ) AddUndoInfo( undoList, current, new UndoGroup( tmpUndoList.ToArray() ) );
		}

		private void PasteToolStripMenuItem_Click( object sender, EventArgs e )
		{
			PasteClipboardData( CurrentPage.undoInfoList, CurrentPage.undoCurrent );
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		/// <summary>
		/// Bounding box of a selection in cell indices, all bounds inclusive.
		/// </summary>
		struct MinMaxRange
		{
			public int minColumn, minRow;
			public int maxColumn, maxRow;
		}
		/// <summary>
		/// Starts from the current cell, so the box includes it even when it is not selected; a
		/// current cell must exist.
		/// </summary>
		private MinMaxRange GetSelectedCellsRange( DataGridView dataGrid )
		{
			MinMaxRange result;
			result.minColumn = dataGrid.CurrentCell.ColumnIndex;
			result.minRow = dataGrid.CurrentCell.RowIndex;
			result.maxColumn = dataGrid.CurrentCell.ColumnIndex;
			result.maxRow = dataGrid.CurrentCell.RowIndex;

			foreach ( DataGridViewCell cell in dataGrid.SelectedCells )
			{
				result.minColumn = Math.Min( result.minColumn, cell.ColumnIndex );
				result.minRow = Math.Min( result.minRow, cell.RowIndex );
				result.maxColumn = Math.Max( result.maxColumn, cell.ColumnIndex );
				result.maxRow = Math.Max( result.maxRow, cell.RowIndex );
			}

			return result;
		}
		/// <summary>
		/// Spreadsheet-like keyboard layer for every grid. Ctrl chords run commands and jump to
		/// block edges, Shift extends the selection around the current cell as anchor, and plain
		/// keys delete and move. Cases that set Handled stop the grid's own handling; the Ctrl
		/// plus/minus cases leave it unset.
		/// </summary>
		private void dataGridView1_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.Control )
			{
				switch ( e.KeyCode )
				{
				case Keys.C:
					CopyToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.V:
					PasteToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.A:
					CurrentDataGrid.SelectAll();
					e.Handled = true;
					break;
				case Keys.Z:
					UndoToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.Y:
					RedoToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.O:
					OpenToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.N:
					NewToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.S:
					SaveToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.W:
					CloseToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.X:
					CutToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.F:
					SearchToolStripMenuItem2_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.H:
					ReplaceToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.I:
					InsertRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
					e.Handled = true;
					break;
				// Keypad plus, or Ctrl+Shift with the Oemplus key, inserts cells. The keypad minus
				// or the main minus key deletes.
				case Keys.Add:
					セルToolStripMenuItem_Click( null, null );
					break;
				case Keys.Oemplus:
					if ( e.Shift ) セルToolStripMenuItem_Click( null, null );
					break;
				case Keys.Subtract:
				case Keys.OemMinus:
					削除ToolStripMenuItem1_Click( null, null );
					break;
				// Ctrl+Space marks the current column as the full-select column range and clears
				// the row range. It then selects whole columns for every column that holds a
				// selected cell.
				case Keys.Space:
					{
						CurrentDataGrid.FullSelectColumnStart = CurrentDataGrid.CurrentCell.ColumnIndex;
						CurrentDataGrid.FullSelectColumnEnd = CurrentDataGrid.CurrentCell.ColumnIndex;
						CurrentDataGrid.FullSelectRowStart = -1;
						CurrentDataGrid.FullSelectRowEnd = -1;
						foreach ( int columnIndex in CurrentDataGrid.GetSelectedColumnIndices( false ) )
						{
							FullColumnSelect( columnIndex );
						}
						e.Handled = true;
					}
					break;
				// Ctrl+D fills the current cell from the cell above, and Ctrl+R from the cell to
				// its left. Nothing happens in the first row or the first column.
				case Keys.D:
					if ( CurrentDataGrid.CurrentCell.RowIndex > 0 )
						CopyCellValue( CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex - 1] );
					e.Handled = true;
					break;
				case Keys.R:
					if ( CurrentDataGrid.CurrentCell.ColumnIndex > 0 )
						CopyCellValue( CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex - 1, CurrentDataGrid.CurrentCell.RowIndex] );
					e.Handled = true;
					break;
				case Keys.PageUp:
					PrevTabToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				case Keys.PageDown:
					NextTabToolStripMenuItem_Click( sender, null );
					e.Handled = true;
					break;
				// Ctrl+Left jumps across the row. From a filled cell it goes to the far end of
				// that cell's block; from an empty cell, or across a gap, it goes to the nearest
				// filled cell. When nothing is found it goes to column 0. With Shift, the scan
				// starts from the selection's moving edge, the end away from the current cell.
				case Keys.Left:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int c = CurrentDataGrid.CurrentCell.ColumnIndex;
						int r = CurrentDataGrid.CurrentCell.RowIndex;
						if (e.Shift ) c = CurrentDataGrid.CurrentCell.ColumnIndex < range.maxColumn ? range.maxColumn : range.minColumn;
						// blankIgnore records that an empty cell was crossed. Example on row
						// [a,b,_,_,c,d]: from d (col 5), col 4 is filled and the walk goes on; col
						// 3 is empty, so it stops at col 4. From col 4, cols 3 and 2 are empty,
						// then b at col 1 stops it.
						bool blankIgnore = false;
						DataGridViewCell nextCell = null;
						for ( int i = c - 1; i >= 0; --i )
						{
							if ( CurrentDataGrid[i, r].Value != null && ( (string)CurrentDataGrid[i, r].Value ) != "" )
							{
								nextCell = CurrentDataGrid[i, r];
								if ( CurrentDataGrid[c, r].Value == null || ( (string)CurrentDataGrid[c, r].Value ) == "" )
								{
									break;
								}
								if ( blankIgnore )
								{
									break;
								}
								continue;
							}
							else if ( nextCell != null ) break;
							blankIgnore = true;
						}
						if ( nextCell == null ) nextCell = CurrentDataGrid[0, CurrentDataGrid.CurrentCell.RowIndex];

						// With Shift, the selection is rebuilt as the rectangle from the current
						// cell's column to the target column, over the old selection's rows. The
						// current cell stays, and the grid scrolls just enough to show the target.
						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							
							int minColumn = Math.Min( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int maxColumn = Math.Max( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							for ( int i = minColumn; i <= maxColumn; ++i )
							{
								for ( int j = range.minRow; j <= range.maxRow; ++j )
								{
									CurrentDataGrid[i, j].Selected = true;
								}
							}

							// If the target lies past the last fully shown column, the first shown
							// column advances until the target is the last one shown; if the
							// target lies before the first, it becomes the first. Example: first
							// 10, 8 shown, target 20: 10+8 ≤ 20, so first += 20−18+1, giving 13
							// and columns 13–20.
							int showableCellNum = CurrentDataGrid.DisplayedColumnCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum <= nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex += nextCell.ColumnIndex - ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex > nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
							}
						}
						else
						{
							CurrentDataGrid.CurrentCell = nextCell;
						}

						e.Handled = true;
					}
					break;
				// Ctrl+Right mirrors Ctrl+Left, falling back to the last column.
				case Keys.Right:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int c = CurrentDataGrid.CurrentCell.ColumnIndex;
						int r = CurrentDataGrid.CurrentCell.RowIndex;
						if ( e.Shift ) c = CurrentDataGrid.CurrentCell.ColumnIndex > range.minColumn ? range.minColumn : range.maxColumn;
						bool blankIgnore = false;
						DataGridViewCell nextCell = null;
						for ( int i = c + 1; i < CurrentDataGrid.ColumnCount; ++i )
						{
							if ( CurrentDataGrid[i, r].Value != null && ( (string)CurrentDataGrid[i, r].Value ) != "" )
							{
								nextCell = CurrentDataGrid[i, r];
								if ( CurrentDataGrid[c, r].Value == null || ( (string)CurrentDataGrid[c, r].Value ) == "" )
								{
									break;
								}
								if ( blankIgnore )
								{
									break;
								}
								continue;
							}
							else if ( nextCell != null ) break;
							blankIgnore = true;
						}
						if ( nextCell == null ) nextCell = CurrentDataGrid[CurrentDataGrid.ColumnCount - 1, CurrentDataGrid.CurrentCell.RowIndex];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minColumn = Math.Min( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int maxColumn = Math.Max( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							for ( int i = minColumn; i <= maxColumn; ++i )
							{
								for ( int j = range.minRow; j <= range.maxRow; ++j )
								{
									CurrentDataGrid[i, j].Selected = true;
								}
							}

							int showableCellNum = CurrentDataGrid.DisplayedColumnCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum <= nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex += nextCell.ColumnIndex - ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex > nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
							}
						}
						else
						{
							CurrentDataGrid.CurrentCell = nextCell;
						}

						e.Handled = true;
					}
					break;
				// Ctrl+Up and Ctrl+Down run the same block scan along the current column. They
				// fall back to row 0 or to the last row, and scroll rows instead of columns.
				case Keys.Up:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int c = CurrentDataGrid.CurrentCell.ColumnIndex;
						int r = e.Shift ? range.minRow : CurrentDataGrid.CurrentCell.RowIndex;
						if( e.Shift ) r = CurrentDataGrid.CurrentCell.RowIndex < range.maxRow ? range.maxRow : range.minRow;
						bool blankIgnore = false;
						DataGridViewCell nextCell = null;
						for ( int i = r - 1; i >= 0; --i )
						{
							if ( CurrentDataGrid[c, i].Value != null && ( (string)CurrentDataGrid[c, i].Value ) != "" )
							{
								nextCell = CurrentDataGrid[c, i];
								if ( CurrentDataGrid[c, r].Value == null || ( (string)CurrentDataGrid[c, r].Value ) == "" )
								{
									break;
								}
								if ( blankIgnore )
								{
									break;
								}
								continue;
							}
							else if ( nextCell != null ) break;
							blankIgnore = true;
						}
						if ( nextCell == null ) nextCell = CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex, 0];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minRow = Math.Min( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							int maxRow = Math.Max( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							for ( int i = minRow; i <= maxRow; ++i )
							{
								for ( int j = range.minColumn; j <= range.maxColumn; ++j )
								{
									CurrentDataGrid[j, i].Selected = true;
								}
							}
							
							int showableCellNum = CurrentDataGrid.DisplayedRowCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum <= nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex += nextCell.RowIndex - ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex > nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex = nextCell.RowIndex;
							}
						}
						else
						{
							CurrentDataGrid.CurrentCell = nextCell;
						}

						e.Handled = true;
					}
					break;
				case Keys.Down:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int c = CurrentDataGrid.CurrentCell.ColumnIndex;
						int r = CurrentDataGrid.CurrentCell.RowIndex;
						if ( e.Shift ) r = CurrentDataGrid.CurrentCell.RowIndex > range.minRow ? range.minRow : range.maxRow;
						bool blankIgnore = false;
						DataGridViewCell nextCell = null;
						for ( int i = r + 1; i < CurrentDataGrid.RowCount; ++i )
						{
							if ( CurrentDataGrid[c, i].Value != null && ( (string)CurrentDataGrid[c, i].Value ) != "" )
							{
								nextCell = CurrentDataGrid[c, i];
								if ( CurrentDataGrid[c, r].Value == null || ( (string)CurrentDataGrid[c, r].Value ) == "" )
								{
									break;
								}
								if ( blankIgnore )
								{
									break;
								}
								continue;
							}
							else if ( nextCell != null ) break;
							blankIgnore = true;
						}
						if ( nextCell == null ) nextCell = CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.RowCount - 1];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minRow = Math.Min( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							int maxRow = Math.Max( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							for ( int i = minRow; i <= maxRow; ++i )
							{
								for ( int j = range.minColumn; j <= range.maxColumn; ++j )
								{
									CurrentDataGrid[j, i].Selected = true;
								}
							}
							
							int showableCellNum = CurrentDataGrid.DisplayedRowCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum <= nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex += nextCell.RowIndex - ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex > nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex = nextCell.RowIndex;
							}
						}
						else
						{
							CurrentDataGrid.CurrentCell = nextCell;
						}

						e.Handled = true;
					}
					break;
				// Ctrl+Home goes to the first cell. With Shift, it selects the rectangle from
				// there to the current cell and scrolls both axes.
				case Keys.Home:
					{
						DataGridViewCell nextCell = CurrentDataGrid[0, 0];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minColumn = Math.Min( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int maxColumn = Math.Max( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int minRow = Math.Min( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							int maxRow = Math.Max( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							for ( int i = minColumn; i <= maxColumn; ++i )
							{
								for ( int j = minRow; j <= maxRow; ++j )
								{
									CurrentDataGrid[i, j].Selected = true;
								}
							}

							int showableCellNum = CurrentDataGrid.DisplayedColumnCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum <= nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex += nextCell.ColumnIndex - ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex > nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
							}
							showableCellNum = CurrentDataGrid.DisplayedRowCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum <= nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex += nextCell.RowIndex - ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex > nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex = nextCell.RowIndex;
							}
						}
						else
						{
							CurrentDataGrid.CurrentCell = nextCell;
						}

						e.Handled =  true;
					}
					break;
				// Ctrl+End targets the last used column and the last used row, each found on its
				// own across every cell, so the target cell may itself be empty. An empty grid
				// gives the first cell. The scan visits columns × rows cells on each press.
				case Keys.End:
					{
						int maxColumn = 0;
						int maxRow = 0;
						for ( int i = 0; i < CurrentDataGrid.ColumnCount; ++i )
						{
							for ( int j = 0; j < CurrentDataGrid.RowCount; ++j )
							{
								if ( CurrentDataGrid[i, j].Value != null && ( (string)CurrentDataGrid[i, j].Value ) != "" )
								{
									maxColumn = Math.Max( maxColumn, i );
									maxRow = Math.Max( maxRow, j );
								}
							}
						}
						DataGridViewCell nextCell = CurrentDataGrid[maxColumn, maxRow];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minColumn = Math.Min( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int maxColumn2 = Math.Max( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int minRow = Math.Min( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							int maxRow2 = Math.Max( CurrentDataGrid.CurrentCell.RowIndex, nextCell.RowIndex );
							for ( int i = minColumn; i <= maxColumn2; ++i )
							{
								for ( int j = minRow; j <= maxRow2; ++j )
								{
									CurrentDataGrid[i, j].Selected = true;
								}
							}

							int showableCellNum = CurrentDataGrid.DisplayedColumnCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum <= nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex += nextCell.ColumnIndex - ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex > nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
							}
							showableCellNum = CurrentDataGrid.DisplayedRowCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum <= nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex += nextCell.RowIndex - ( CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingRowIndex > nextCell.RowIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingRowIndex = nextCell.RowIndex;
							}
						}
						else
						{
							CurrentDataGrid.CurrentCell = nextCell;
						}

						e.Handled =  true;
					}
					break;
				}
			}
			else if ( e.Shift )
			{
				switch ( e.KeyCode )
				{
				// Shift+F3 searches backwards.
				case Keys.F3:
					SearchPrev();
					e.Handled = true;
					break;
				// Shift+Enter moves up one row and stays put in the first row.
				case Keys.Return:
					{
						if ( CurrentDataGrid.CurrentCell.RowIndex > 0 )
							CurrentDataGrid.CurrentCell = CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex - 1];
						e.Handled =  true;
					}
					break;
				// Shift+Space is the row counterpart of Ctrl+Space.
				case Keys.Space:
					{
						CurrentDataGrid.FullSelectColumnStart = -1;
						CurrentDataGrid.FullSelectColumnEnd = -1;
						CurrentDataGrid.FullSelectRowStart = CurrentDataGrid.CurrentCell.RowIndex;
						CurrentDataGrid.FullSelectRowEnd = CurrentDataGrid.CurrentCell.RowIndex;
						foreach ( int rowIndex in CurrentDataGrid.GetSelectedRowIndices( false ) )
						{
							FullRowSelect( rowIndex );
						}
						e.Handled = true;
					}
					break;
				// Shift+Left grows or shrinks the selection by one column, with the current cell
				// as anchor. If the anchor is the right edge, the column left of the selection is
				// added (unless the selection is at column 0); otherwise the rightmost column is
				// dropped. Example: anchor col 3 with cols 3–5 selected: col 5 is deselected.
				case Keys.Left:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						if ( range.maxColumn == CurrentDataGrid.CurrentCell.ColumnIndex )
						{
							if ( range.minColumn > 0 )
								for ( int j = range.minRow; j <= range.maxRow; ++j )
								{
									CurrentDataGrid[range.minColumn - 1, j].Selected = true;
								}
						}
						else
						{
							for ( int j = range.minRow; j <= range.maxRow; ++j )
							{
								CurrentDataGrid[range.maxColumn, j].Selected = false;
							}
						}
						e.Handled = true;
					}
					break;
				// Shift+Right, Up and Down follow the same grow-or-shrink rule on their own edges.
				case Keys.Right:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						if ( range.minColumn == CurrentDataGrid.CurrentCell.ColumnIndex )
						{
							if ( range.maxColumn < CurrentDataGrid.ColumnCount - 1 )
								for ( int j = range.minRow; j <= range.maxRow; ++j )
								{
									CurrentDataGrid[range.maxColumn + 1, j].Selected = true;
								}
						}
						else
						{
							for ( int j = range.minRow; j <= range.maxRow; ++j )
							{
								CurrentDataGrid[range.minColumn, j].Selected = false;
							}
						}
						e.Handled = true;
					}
					break;
				case Keys.Up:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						if ( range.maxRow == CurrentDataGrid.CurrentCell.RowIndex )
						{
							if ( range.minRow > 0 )
								for ( int j = range.minColumn; j <= range.maxColumn; ++j )
								{
									CurrentDataGrid[j, range.minRow - 1].Selected = true;
								}
						}
						else
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								CurrentDataGrid[j, range.maxRow].Selected = false;
							}
						}
						e.Handled = true;
					}
					break;
				case Keys.Down:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						if ( range.minRow == CurrentDataGrid.CurrentCell.RowIndex )
						{
							if ( range.maxRow < CurrentDataGrid.RowCount - 1 )
								for ( int j = range.minColumn; j <= range.maxColumn; ++j )
								{
									CurrentDataGrid[j, range.maxRow + 1].Selected = true;
								}
						}
						else
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								CurrentDataGrid[j, range.minRow].Selected = false;
							}
						}
						e.Handled = true;
					}
					break;
				// Shift+PageUp moves the moving edge up by one page of fully shown rows. With the
				// anchor at the bottom, up to that many rows above the selection are added.
				case Keys.PageUp:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int showableCellNum = CurrentDataGrid.DisplayedRowCount( false );
						if ( range.maxRow == CurrentDataGrid.CurrentCell.RowIndex )
						{
							if ( range.minRow > 0 )
								for ( int i = showableCellNum; i > 0; i-- )
								{
									int nextIndex = range.minRow - i;
									if ( nextIndex >= 0 && nextIndex < CurrentDataGrid.RowCount && CurrentDataGrid.CurrentCell.RowIndex != nextIndex )
									{
										for ( int j = range.minColumn; j <= range.maxColumn; ++j )
										{
											CurrentDataGrid[j, nextIndex].Selected = true;
										}
									}
								}
						}
						else
						{
							// Otherwise rows are taken from the bottom edge upward, and the index
							// skips the anchor row. Rows below the anchor are deselected and rows
							// above it selected. Example: anchor 10, rows 10–12, page of 5: rows
							// 12 and 11 are dropped and 9, 8 and 7 added, leaving 7–10.
							for ( int i = 0; i < showableCellNum; ++i )
							{
								int nextIndex = range.maxRow - i;
								if ( CurrentDataGrid.CurrentCell.RowIndex >= nextIndex ) --nextIndex;
								if ( nextIndex >= 0 && nextIndex < CurrentDataGrid.RowCount && CurrentDataGrid.CurrentCell.RowIndex != nextIndex )
								{
									if ( CurrentDataGrid.CurrentCell.RowIndex < nextIndex )
									{
										for ( int j = range.minColumn; j <= range.maxColumn; ++j )
										{
											CurrentDataGrid[j, nextIndex].Selected = false;
										}
									}
									else
									{
										for ( int j = range.minColumn; j <= range.maxColumn; ++j )
										{
											CurrentDataGrid[j, nextIndex].Selected = true;
										}
									}
								}
							}

						}
						// The view scrolls one page up, never past row 0.
						CurrentDataGrid.FirstDisplayedScrollingRowIndex = Math.Max( 0, CurrentDataGrid.FirstDisplayedScrollingRowIndex - showableCellNum );
						e.Handled = true;
					}
					break;
				// Shift+PageDown mirrors Shift+PageUp downward; its scroll stops at the last row.
				case Keys.PageDown:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int showableCellNum = CurrentDataGrid.DisplayedRowCount( false );
						if ( range.minRow == CurrentDataGrid.CurrentCell.RowIndex )
						{
							if ( range.maxRow < CurrentDataGrid.RowCount - 1 )
								for ( int i = 0; i < showableCellNum; ++i )
								{
									int nextIndex = range.maxRow + i + 1;
									if ( nextIndex >= 0 && nextIndex < CurrentDataGrid.RowCount && CurrentDataGrid.CurrentCell.RowIndex != nextIndex )
									{
										for ( int j = range.minColumn; j <= range.maxColumn; ++j )
										{
											CurrentDataGrid[j, nextIndex].Selected = true;
										}
									}
								}
						}
						else
						{
							for ( int i = 0; i < showableCellNum; ++i )
							{
								int nextIndex = range.minRow + i;
								if ( CurrentDataGrid.CurrentCell.RowIndex <= nextIndex ) ++nextIndex;
								if ( nextIndex >= 0 && nextIndex < CurrentDataGrid.RowCount )
								{
									if ( CurrentDataGrid.CurrentCell.RowIndex > nextIndex )
									{
										for ( int j = range.minColumn; j <= range.maxColumn; ++j )
										{
											CurrentDataGrid[j, nextIndex].Selected = false;
										}
									}
									else
									{
										for ( int j = range.minColumn; j <= range.maxColumn; ++j )
										{
											CurrentDataGrid[j, nextIndex].Selected = true;
										}
									}
								}
							}

						}
						CurrentDataGrid.FirstDisplayedScrollingRowIndex = Math.Min( CurrentDataGrid.RowCount - 1, CurrentDataGrid.FirstDisplayedScrollingRowIndex + showableCellNum );
						e.Handled = true;
					}
					break;
				// Shift+Home and Shift+End select from the current cell to the first or last
				// column across the selection's rows and scroll that column into view. The current
				// cell does not move.
				case Keys.Home:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						DataGridViewCell nextCell = CurrentDataGrid[0, CurrentDataGrid.CurrentCell.RowIndex];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minColumn = Math.Min( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int maxColumn = Math.Max( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							for ( int i = minColumn; i <= maxColumn; ++i )
							{
								for ( int j = range.minRow; j <= range.maxRow; ++j )
								{
									CurrentDataGrid[i, j].Selected = true;
								}
							}

							int showableCellNum = CurrentDataGrid.DisplayedColumnCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum <= nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex += nextCell.ColumnIndex - ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex > nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
							}
						}
						e.Handled = true;
					}
					break;
				case Keys.End:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						DataGridViewCell nextCell = CurrentDataGrid[CurrentDataGrid.ColumnCount - 1, CurrentDataGrid.CurrentCell.RowIndex];

						if ( e.Shift )
						{
							CurrentDataGrid.ClearSelection();
							int minColumn = Math.Min( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							int maxColumn = Math.Max( CurrentDataGrid.CurrentCell.ColumnIndex, nextCell.ColumnIndex );
							for ( int i = minColumn; i <= maxColumn; ++i )
							{
								for ( int j = range.minRow; j <= range.maxRow; ++j )
								{
									CurrentDataGrid[i, j].Selected = true;
								}
							}

							int showableCellNum = CurrentDataGrid.DisplayedColumnCount( false );
							if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum <= nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex += nextCell.ColumnIndex - ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex + showableCellNum ) + 1;
							}
							else if ( CurrentDataGrid.FirstDisplayedScrollingColumnIndex > nextCell.ColumnIndex )
							{
								CurrentDataGrid.FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
							}
						}
						e.Handled = true;
					}
					break;
				}
			}
			else if ( e.Alt )
			{
			}
			else
			{
				switch ( e.KeyCode )
				{
					// Delete or Backspace empties every selected cell as one undo group, the way
					// Cut does but without the clipboard.
					case Keys.Delete:
					case Keys.Back:
					{
						List<IUndoInfo> undoList = new List<IUndoInfo>();
						foreach ( DataGridViewCell cell in CurrentDataGrid.SelectedCells )
						{
							AddUndoCellEdit( undoList, undoList.Count, cell.Value, null, cell.ColumnIndex,cell.RowIndex );
							cell.Value = null;
						}
						UndoGroup info = new UndoGroup( undoList.ToArray() );
						AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, info );
						dataGrid_CurrentCellChanged( CurrentDataGrid, null );
						e.Handled = true;
					}
					break;
				// Plain Home and End go to the first or last column of the current row; the last
				// column counts empty cells too.
				case Keys.Home:
					CurrentDataGrid.CurrentCell = CurrentDataGrid[0, CurrentDataGrid.CurrentCell.RowIndex];
					e.Handled = true;
					break;
				case Keys.End:
					CurrentDataGrid.CurrentCell = CurrentDataGrid[CurrentDataGrid.ColumnCount - 1, CurrentDataGrid.CurrentCell.RowIndex];
					e.Handled = true;
					break;
				// F3 searches forward.
				case Keys.F3:
					SearchNext();
					e.Handled = true;
					break;
				}
			}
		}

		/// <summary>
		/// Ctrl+D and Ctrl+R: the current cell takes the value of the given cell, as one undo entry.
		/// </summary>
		private void CopyCellValue( DataGridViewCell source )
		{
			// The single entry goes straight onto the page's list. AddUndoCellEdit drops it when
			// the values already match.
			DataGridViewCell cell = CurrentDataGrid.CurrentCell;
			AddUndoCellEdit( CurrentPage.undoInfoList, CurrentPage.undoCurrent, cell.Value, source.Value, cell.ColumnIndex, cell.RowIndex );
			cell.Value = source.Value;
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		/// <summary>
		/// 変更済みチェック
		/// </summary>
		/// <returns>操作中断:true</returns>
		private bool ShowSaveMessage( int pageIndex )
		{
			bool canceled = false;
			if ( pageInfoList[pageIndex].Changed )
			{
				// SaveToolStripMenuItem_Click works on CurrentPage, so this page's index is
				// swapped in for the save and restored afterwards.
				int backup = currentPageIndex;
				string name = pageInfoList[pageIndex].FileName != null ? pageInfoList[pageIndex].FileName : "新規ファイル";
				switch ( MessageBox.Show( name + "に変更を保存しますか？", TITLE, MessageBoxButtons.YesNoCancel ) )
				{
				case DialogResult.Yes:
					currentPageIndex = pageIndex;
					SaveToolStripMenuItem_Click( null, null );
					currentPageIndex = backup;
					break;
				case DialogResult.Cancel:
					canceled = true;
					break;
				case DialogResult.No:
				default:
					break;
				}
			}
			return canceled;
		}

		/// <summary>
		/// Every page is asked in turn. Once one answer is Cancel, e.Cancel stays set, so later
		/// pages are still asked but their layouts are no longer saved. The settings file is
		/// written whether or not the close goes ahead. Mono raises no FormClosing on the replace
		/// form, so its shared position is taken here when it is shown.
		/// </summary>
		private void Form1_FormClosing( object sender, FormClosingEventArgs e )
		{
			for ( int i = 0; i < pageInfoList.Count; ++i )
			{
				if ( ShowSaveMessage( i ) ) e.Cancel = true;
				// Each page's layout is saved to layoutFolder under its layoutName; pages without
				// a layoutName save none.
				if ( pageInfoList[i].layoutName != null && !e.Cancel )
					GridLayout.Save( layoutFolder + pageInfoList[i].layoutName,
				pageInfoList[i].dataGrid, pageInfoList[i] );
			}
			ApplyConfig( replaceForm != null && !replaceForm.IsDisposed && replaceForm.Visible );
			config.Serialize( configName );
		}

		/// <summary>
		/// Pushes info at position current and first discards every entry from current on, so a new
		/// action after Undo drops the redo tail. Example: 5 entries and current 3: entries 3 and 4
		/// are removed, and info becomes entry 3.
		/// </summary>
		public void AddUndoInfo( List<IUndoInfo> undoList, int current, IUndoInfo info )
		{
			if ( current < undoList.Count ) undoList.RemoveRange( current, undoList.Count - current );
			undoList.Add( info );

			// List.Equals is reference equality here. Only the current page's list moves
			// undoCurrent to the end and refreshes the menus; a scratch list is just appended to,
			// which is why its callers pass undoList.Count as current.
			if ( undoList.Equals( CurrentPage.undoInfoList ) )
			{
				CurrentPage.undoCurrent = CurrentPage.undoInfoList.Count;
				UpdateUndoMenuEnable();
			}
		}

		/// <summary>
		/// Records a cell change unless it is none: the same reference, null against an empty
		/// string in either order, or equal strings. Example: prev null and next "" add nothing.
		/// Values must be strings or null for the casts.
		/// </summary>
		private void AddUndoCellEdit( List<IUndoInfo> undoList, int current, object prev, object next, int columnIndex, int rowIndex )
		{
			if ( prev == next ) return;
			if ( prev == null && ( (string)next ) == "" ) return;
			else if ( ( (string)prev ) == "" && next == null ) return;
			else if ( ( (string)prev ) == ( (string)next ) ) return;
			AddUndoInfo( undoList, current, new UndoCellEdit( prev, next, columnIndex, rowIndex ) );
		}

		/// <summary>
		/// Linear search by grid reference; returns null for a grid that is not in the list.
		/// </summary>
		private PageInfo GetPageInfo( DataGridView dataGrid )
		{
			foreach ( PageInfo pageInfo in pageInfoList )
			{
				if ( pageInfo.dataGrid == dataGrid ) return pageInfo;
			}
			return null;
		}

		/// <summary>
		/// applyInput gates recording in CellValidating and mirroring in textBox_TextChanged.
		/// inputReturnChar is set by Alt+Enter and consumed by the next validation.
		/// </summary>
		private bool applyInput = false;
		private bool inputReturnChar = false;
		/// <summary>
		/// Undo for in-cell edits is recorded here, before the grid commits the value. applyInput is
		/// set when an edit begins and cleared on Ctrl+S or Ctrl+W, which record the edit
		/// themselves.
		/// </summary>
		private void dataGridView1_CellValidating( object sender, DataGridViewCellValidatingEventArgs e )
		{
			if ( !applyInput ) return;
			DataGridView dataGrid = (DataGridView)sender;
			// Alt+Enter cancels validation so the cell stays in edit mode. CRLF goes in at the
			// caret, the caret moves past both characters, and the formula bar receives the new
			// text.
			if ( inputReturnChar )
			{
				e.Cancel = true;
				inputReturnChar = false;
				TextBox textBox = (TextBox)dataGrid.EditingControl;
				int index = textBox.SelectionStart;
				textBox.Text = textBox.Text.Insert( index, "\r\n" );
				textBox.SelectionStart = index + 2;
				textBox.ScrollToCaret();
				this.textBox1.Text = textBox.Text;
				return;
			}


			PageInfo pageInfo = GetPageInfo( dataGrid );
			List<IUndoInfo> undoList;
			int undoCurrent;
			// Ctrl+Enter (copySelectedCells) writes the value to every selected cell. Entries
			// collect in a fresh list starting at 0, the other cells are written here, and the
			// whole set becomes one UndoGroup. The grid commits the current cell's own value after
			// validation.
			if ( copySelectedCells )
			{
				undoList = new List<IUndoInfo>();
				undoCurrent = 0;
			}
			else
			{
				undoList = pageInfo.undoInfoList;
				undoCurrent = pageInfo.undoCurrent;
			}
			// Without Ctrl+Enter, the edit goes onto the page's list as one entry; next is the
			// formatted value about to be committed.
			object prev = dataGrid[e.ColumnIndex, e.RowIndex].Value;
			object next = e.FormattedValue;
			AddUndoCellEdit( undoList, undoCurrent, prev, next, e.ColumnIndex, e.RowIndex );
			if ( copySelectedCells )
			{
				foreach ( DataGridViewCell cell in CurrentDataGrid.SelectedCells )
				{
					if ( cell != CurrentDataGrid.CurrentCell )
					{
						prev = cell.Value;
						next = e.FormattedValue;
						AddUndoCellEdit( undoList, undoList.Count, prev, next, cell.ColumnIndex, cell.RowIndex );
						cell.Value = next;
					}
				}
				AddUndoInfo( pageInfo.undoInfoList, pageInfo.undoCurrent, new UndoGroup( undoList.ToArray() ) );
			}
		}

		private void dataGridView1_CellBeginEdit( object sender, DataGridViewCellCancelEventArgs e )
		{
			// Every edit starts without copy-to-selection; only Ctrl+Enter in the editing box
			// turns it on.
			copySelectedCells = false;
			cellEditing = true;
			applyInput = true;
		}

		/// <summary>
		/// copySelectedCells lasts from a Ctrl+Enter to the end of that edit. cellEditing lets
		/// Close commit a pending edit first.
		/// </summary>
		private bool copySelectedCells = false;
		private bool cellEditing = false;
		private void dataGridView1_CellEndEdit( object sender, DataGridViewCellEventArgs e )
		{
			copySelectedCells = false;
			cellEditing = false;
			// A cancelled edit leaves its text in the formula bar, which would be written back.
			dataGrid_CurrentCellChanged( sender, null );
		}
		private void dataGridView1_EditingControlShowing( object sender, DataGridViewEditingControlShowingEventArgs e )
		{
			// The grid reuses its editing control, so each handler is removed before it is added,
			// leaving exactly one subscription. Multiline lets the cell hold the CRLF inserted by
			// Alt+Enter.
			if ( e.Control is DataGridViewTextBoxEditingControl )
			{
				DataGridView dataGrid = (DataGridView)sender;
				DataGridViewTextBoxEditingControl textBox = (DataGridViewTextBoxEditingControl)e.Control;
				textBox.Multiline = true;
				textBox.PreviewKeyDown -= textBox_PreviewKeyDown;
				textBox.PreviewKeyDown += textBox_PreviewKeyDown;
				textBox.TextChanged -= textBox_TextChanged;
				textBox.TextChanged += textBox_TextChanged;
			}
		}

		/// <summary>
		/// Keeps the formula bar in step while typing in the cell. textBox1_TextChanged does not
		/// write the text back, because the cell is in edit mode.
		/// </summary>
		private void textBox_TextChanged( object sender, EventArgs e )
		{
			if ( !applyInput ) return;
			TextBox textBox = (TextBox)sender;
			this.textBox1.Text = textBox.Text;
		}

		/// <summary>
		/// Records the in-cell edit here, since applyInput has been cleared and CellValidating will
		/// skip it, then commits with EndEdit.
		/// </summary>
		private void textBox_EndEdit( TextBox textBox )
		{
			PageInfo pageInfo = CurrentPage;
			object prev = CurrentDataGrid.CurrentCell.Value;
			object next = textBox.Text;
			AddUndoCellEdit( pageInfo.undoInfoList, pageInfo.undoCurrent, prev, next,
				CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex );
			CurrentDataGrid.EndEdit();
		}

		/// <summary>
		/// Sets the flags that the following CellValidating reads. Enter alone clears
		/// inputReturnChar, Ctrl+Enter fills the selection, and Alt+Enter inserts a line break.
		/// </summary>
		private void textBox_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
		{
			applyInput = true;
			if ( e.KeyCode == Keys.Return )
			{
				inputReturnChar = false;
				if ( e.Control )
				{
					copySelectedCells = true;
				}
				else if ( e.Alt )
				{
					inputReturnChar = true;
				}
			}
			else if ( e.Control && ( e.KeyCode == Keys.S || e.KeyCode == Keys.W ) )
			{
				// Ctrl+S and Ctrl+W arrive here rather than in the grid's KeyDown while a cell is
				// being edited. The edit is recorded and committed before saving or closing.
				applyInput = false;
				textBox_EndEdit( (TextBox)sender );
				if ( e.KeyCode == Keys.S ) SaveToolStripMenuItem_Click( sender, null );
				else if ( e.KeyCode == Keys.W ) CloseToolStripMenuItem_Click( sender, null );
			}
		}

		/// <summary>
		/// undoCurrent counts the applied entries. Undo steps it back and reverts the entry at the
		/// new value; Redo reapplies the entry at undoCurrent and steps forward. Example: 3 entries
		/// and undoCurrent 3: Undo reverts entry 2, leaving 2, and Redo reapplies entry 2, back to
		/// 3.
		/// </summary>
		private void UndoToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentPage.undoCurrent > 0 )
			{
				--CurrentPage.undoCurrent;
				CurrentPage.undoInfoList[CurrentPage.undoCurrent].Undo( CurrentDataGrid );
				UpdateUndoMenuEnable();
				dataGrid_CurrentCellChanged( CurrentDataGrid, null );
			}
		}

		private void RedoToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentPage.undoCurrent < CurrentPage.undoInfoList.Count )
			{
				CurrentPage.undoInfoList[CurrentPage.undoCurrent].Redo( CurrentDataGrid );
				++CurrentPage.undoCurrent;
				UpdateUndoMenuEnable();
				dataGrid_CurrentCellChanged( CurrentDataGrid, null );
			}
		}

		/// <summary>
		/// Enables Undo when some entry is applied and Redo when undone entries remain, in both the
		/// menu and the toolbar, then has the page refresh its own title.
		/// </summary>
		private void UpdateUndoMenuEnable()
		{
			if ( CurrentPage.undoCurrent > 0 )
			{
				this.元に戻すToolStripMenuItem.Enabled = true;
				this.toolStripUndo.Enabled = true;
			}
			else
			{
				this.元に戻すToolStripMenuItem.Enabled = false;
				this.toolStripUndo.Enabled = false;
			}

			if ( CurrentPage.undoCurrent < CurrentPage.undoInfoList.Count )
			{
				this.やり直しToolStripMenuItem.Enabled = true;
				this.toolStripRedo.Enabled = true;
			}
			else
			{
				this.やり直しToolStripMenuItem.Enabled = false;
				this.toolStripRedo.Enabled = false;
			}
			
			CurrentPage.UpdateTitle();
		}

		private void DeleteToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// Acts only when whole rows or columns are marked; rows take precedence. With every
			// row or column marked, the cells are emptied as by 削除 with everything selected, since
			// a grid without rows or columns has no current cell.
			if ( CurrentDataGrid.AreAllCellsSelected( true ) )
			{
				削除ToolStripMenuItem1_Click( sender, e );
			}
			else if ( CurrentDataGrid.FullSelectRowStart >= 0 )
			{
				DeleteSelectedRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
			}
			else if ( CurrentDataGrid.FullSelectColumnStart >= 0 )
			{
				DeleteSelectedColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
			}
		}

		/// <summary>
		/// Inserts the rows or columns marked by the FullSelect range, rows first, pushing the undo
		/// entry before the change. A start at or past the end appends instead. Callers set the
		/// range themselves: セル's Shift.Right starts it at ColumnCount, so cols 2–4 selected in 32
		/// columns give the range 32–34 and three appended columns. The marks and the selection are
		/// cleared afterwards.
		/// </summary>
		private void InsertRowColumn( List<IUndoInfo> undoList, int current )
		{
			if ( CurrentDataGrid.FullSelectRowStart >= 0 )
			{
				int insertCount = CurrentDataGrid.FullSelectRowEnd - CurrentDataGrid.FullSelectRowStart + 1;
				AddUndoInfo( undoList, current, new UndoInsertRow( CurrentDataGrid.FullSelectRowStart, insertCount ) );
				if ( CurrentDataGrid.FullSelectRowStart >= CurrentDataGrid.RowCount )
				{
					CurrentDataGrid.AddRows( insertCount );
				}
				else
				{
					CurrentDataGrid.InsertRows( CurrentDataGrid.FullSelectRowStart, insertCount );
					CurrentDataGrid.CurrentCell = CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex - 1];
				}
				CurrentDataGrid.ClearSelection();
				CurrentDataGrid.FullSelectRowStart = -1;
				CurrentDataGrid.FullSelectRowEnd = -1;
			}
			else if ( CurrentDataGrid.FullSelectColumnStart >= 0 )
			{
				int insertCount = CurrentDataGrid.FullSelectColumnEnd - CurrentDataGrid.FullSelectColumnStart + 1;
				AddUndoInfo( undoList, current, new UndoInsertColumn( CurrentDataGrid.FullSelectColumnStart, insertCount ) );
				if ( CurrentDataGrid.FullSelectColumnStart >= CurrentDataGrid.ColumnCount )
				{
					CurrentDataGrid.AddColumns( insertCount );
				}
				else
				{
					CurrentDataGrid.InsertColumns( CurrentDataGrid.FullSelectColumnStart, insertCount );
					CurrentDataGrid.CurrentCell = CurrentDataGrid[CurrentDataGrid.CurrentCell.ColumnIndex - 1, CurrentDataGrid.CurrentCell.RowIndex];
				}
				CurrentDataGrid.ClearSelection();
				CurrentDataGrid.FullSelectColumnStart = -1;
				CurrentDataGrid.FullSelectColumnEnd = -1;
			}
		}

		/// <summary>
		/// Header-menu insert: whole rows when a row range is marked, otherwise columns spanning
		/// the selection.
		/// </summary>
		private void InsertToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentDataGrid.FullSelectRowStart >= 0 )
			{
				InsertRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
			}
			else
			{
				InsertColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
			}
		}

		/// <summary>
		/// Inserts as many rows or columns as the clipboard block needs at the marked range, then
		/// pastes into them. Insert and paste share one UndoGroup.
		/// </summary>
		private void コピーしたセルの挿入ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			string clipboardStr = Clipboard.GetText();
			if ( string.IsNullOrEmpty( clipboardStr ) ) return;

			StringReader sr = new StringReader( clipboardStr );
			int rows = 0, columns = 0;
			using ( CsvParser csv = new CsvParser( sr ) )
			{
				csv.Delimiter = '\t';
				csv.TrimWhiteSpace = false;
				while ( !csv.EndOfData )
				{
					string[] datas = csv.ReadFields();
					columns = Math.Max( columns, datas.Length );
					++rows;
				}
			}

			// The marks are saved because InsertRowColumn clears them; they are used at the end to
			// reselect the inserted range.
			int columnSelect = CurrentDataGrid.FullSelectColumnStart;
			int columnSelectEnd = CurrentDataGrid.FullSelectColumnEnd;
			int rowSelect = CurrentDataGrid.FullSelectRowStart;
			int rowSelectEnd = CurrentDataGrid.FullSelectRowEnd;
			List<IUndoInfo> undoList = new List<IUndoInfo>();
			if ( CurrentDataGrid.FullSelectColumnStart >= 0 )
			{
				// Example: columns marked from 3 and a clipboard 2 fields wide: the end becomes 4,
				// two columns go in at 3, and cell (3,0) is selected so the paste lands there.
				// Columns 3–4 are reselected afterwards.
				int columnInsert = CurrentDataGrid.FullSelectColumnStart;
				CurrentDataGrid.FullSelectColumnEnd = CurrentDataGrid.FullSelectColumnStart + columns - 1;
				columnSelectEnd = CurrentDataGrid.FullSelectColumnEnd;
				InsertRowColumn( undoList, undoList.Count );

				CurrentDataGrid[columnInsert, 0].Selected = true;
			}
			else if(CurrentDataGrid.FullSelectRowStart >= 0 )
			{
				int rowInsert = CurrentDataGrid.FullSelectRowStart;
				CurrentDataGrid.FullSelectRowEnd = CurrentDataGrid.FullSelectRowStart + rows - 1;
				rowSelectEnd = CurrentDataGrid.FullSelectRowEnd;
				InsertRowColumn( undoList, undoList.Count );

				CurrentDataGrid[0, rowInsert].Selected = true;
			}
			// With no marks, the clipboard is pasted at the selection, still as one group.
			PasteClipboardData( undoList, undoList.Count );
			if( undoList.Count > 0 )
			AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );
			if ( columnSelect >= 0 )
			{
				for ( int i = columnSelect; i <= columnSelectEnd; ++i ) FullColumnSelect( i );
			}
			else if ( rowSelect >= 0 )
			{
				for ( int i = rowSelect; i <= rowSelectEnd; ++i ) FullRowSelect( i );
			}
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		private void バージョン情報ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			versionForm.ShowDialog();
		}

		/// <summary>
		/// Returns -1 for a tab that is not in the list.
		/// </summary>
		private int GetTabPageIndex( TabPage tabPage )
		{
			for ( int i = 0; i < pageInfoList.Count; ++i )
			{
				if ( pageInfoList[i].tabPage == tabPage ) return i;
			}
			return -1;
		}

		/// <summary>
		/// The selected tab must already be in pageInfoList, since every refresh below uses
		/// CurrentPage.
		/// </summary>
		private void tabControl1_SelectedIndexChanged( object sender, EventArgs e )
		{
			currentPageIndex = GetTabPageIndex( tabControl1.SelectedTab );
			UpdateUndoMenuEnable();
			UpdateWindowFrameFrozen();
			UpdateTitle();
			CurrentPage.dataGrid.Focus();
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		private void CloseToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( cellEditing ) CurrentPage.tabPage.Focus();// セルのコミット処理先に移す
			if ( ShowSaveMessage( currentPageIndex ) ) return;
			// An untouched untitled last page stays open. Otherwise NewCsvFile adds a fresh tab,
			// and currentPageIndex is set back to 0 so that the old page is the one closed.
			if ( pageInfoList.Count == 1 )
			{
				if ( !pageInfoList[0].Changed && pageInfoList[0].FileName == null )
				{
					return;
				}
				NewCsvFile();
				currentPageIndex = 0;
			}
			// The neighbouring tab is selected and the closing tab removed while the closing page
			// is still current, so the formula bar can write only into the closing page. Mono
			// shows no page and raises no SelectedIndexChanged when the selected tab is removed,
			// so the handler runs once, after the page has left the list.
			PageInfo page = CurrentPage;
			int index = tabControl1.TabPages.IndexOf( page.tabPage );
			tabControl1.SelectedIndexChanged -= tabControl1_SelectedIndexChanged;
			if ( tabControl1.SelectedIndex == index ) tabControl1.SelectedIndex = index + 1 < tabControl1.TabCount ? index + 1 : index - 1;
			tabControl1.TabPages.Remove( page.tabPage );
			tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
			// The page is disposed and dropped from the list after its tab has left the control.
			// The handler then recomputes currentPageIndex from whichever tab is now selected.
			page.Dispose();
			pageInfoList.Remove( page );
			tabControl1_SelectedIndexChanged( tabControl1, null );
		}

		/// <summary>
		/// Saves each page in turn by pointing currentPageIndex at it; untitled pages each open
		/// Save As. The title is refreshed for the restored page.
		/// </summary>
		private void 全て保存ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			int backup = currentPageIndex;
			for ( int i = 0; i < pageInfoList.Count; ++i )
			{
				currentPageIndex = i;
				SaveToolStripMenuItem_Click( sender, null );
			}
			currentPageIndex = backup;
			UpdateTitle();
		}

		/// <summary>
		/// Runs from the last page down, so each removal leaves the indices still to be visited
		/// unchanged. A Cancel keeps that page and the loop continues. The final page is replaced
		/// by a fresh untitled one unless it is already untitled and untouched.
		/// </summary>
		private void 全て閉じるToolStripMenuItem_Click( object sender, EventArgs e )
		{
			for ( int i = pageInfoList.Count - 1; i >= 0; --i )
			{
				currentPageIndex = i;
				CloseToolStripMenuItem_Click( sender, null );
			}
		}

		/// <summary>
		/// The search and replace dialogs are mutually exclusive. A closed dialog has been
		/// disposed, so it is rebuilt with the saved layout. The current cell's text seeds the
		/// search box after Show.
		/// </summary>
		private void SearchToolStripMenuItem2_Click( object sender, EventArgs e )
		{
			if ( replaceForm != null && !replaceForm.IsDisposed && replaceForm.Visible ) replaceForm.Close();
			if ( searchForm == null || searchForm.IsDisposed )
			{
				searchForm = new SearchForm( this );
				config.searchFormLayout.Apply( searchForm );
				searchForm.StartPosition = FormStartPosition.Manual;
			}
			searchForm.Show();
			searchForm.SearchText = (string)CurrentDataGrid.CurrentCell.Value;
		}

		private void ReplaceToolStripMenuItem_Click( object sender, EventArgs e )
		{
			ShowReplaceForm( (string)CurrentDataGrid.CurrentCell.Value );
		}

		/// <summary>
		/// Same pattern as the search dialog, except that the replace form takes only the saved
		/// location.
		/// </summary>
		public void ShowReplaceForm( string text )
		{
			if ( searchForm != null && !searchForm.IsDisposed && searchForm.Visible ) searchForm.Close();
			if ( replaceForm == null || replaceForm.IsDisposed )
			{
				replaceForm = new ReplaceForm( this );
				config.searchFormLayout.ApplyLocation( replaceForm );
				replaceForm.StartPosition = FormStartPosition.Manual;
			}
			replaceForm.Show();
			replaceForm.SearchText = text;
		}

		/// <summary>
		/// Empty or null cells never match. The caller lowers searchText when case is ignored, and
		/// the cell text is lowered here, so both sides compare in lower case. CompleteMatch
		/// requires equal text; otherwise containment is enough.
		/// </summary>
		private bool CheckSearchText( string searchText, string text )
		{
			if ( text == null || text == "" ) return false;
			if ( !this.SearchInfo.DistinguishUpperLower ) text = text.ToLower();
			if ( this.SearchInfo.CompleteMatch )
			{
				if ( text == searchText ) return true;
			}
			else
			{
				if ( text.Contains( searchText ) ) return true;
			}
			return false;
		}

		/// <summary>
		/// Searches forward row by row, starting just right of the current cell; later rows start
		/// at column 0. With LoopTop, a second pass starts at the first cell, so the search wraps.
		/// A match becomes the current cell; no match leaves it. Example: from (5,2), row 2 is
		/// scanned from column 6, then rows 3 onward from column 0.
		/// </summary>
		public void SearchNext()
		{
			if ( this.SearchInfo.Text == null || this.SearchInfo.Text == "" ) return;
			int beginCol = CurrentDataGrid.CurrentCell.ColumnIndex + 1;
			int beginRow = CurrentDataGrid.CurrentCell.RowIndex;
			string searchText = this.SearchInfo.Text;
			if ( !this.SearchInfo.DistinguishUpperLower ) searchText = searchText.ToLower();
			bool found = false;
			for ( int ii = 0; ii < ( this.SearchInfo.LoopTop ? 2 : 1 ); ++ii )
			{
				for ( int i = beginRow; i < CurrentDataGrid.RowCount; ++i )
				{
					for ( int j = beginCol; j < CurrentDataGrid.ColumnCount; ++j )
					{
						if ( CheckSearchText( searchText, (string)CurrentDataGrid[j, i].Value ) )
						{
							found = true;
							CurrentDataGrid.CurrentCell = CurrentDataGrid[j, i];
							break;
						}
					}
					beginCol = 0;
					if ( found ) break;
				}
				beginRow = 0;
				if ( found ) break;
			}
		}
		/// <summary>
		/// Backward mirror of SearchNext: it starts left of the current cell, scans earlier rows
		/// from the last column, and wraps from the bottom when LoopTop is set. Starting from
		/// column 0, the current row is skipped at once.
		/// </summary>
		public void SearchPrev()
		{
			if ( this.SearchInfo.Text == null || this.SearchInfo.Text == "" ) return;
			int beginCol = CurrentDataGrid.CurrentCell.ColumnIndex - 1;
			int beginRow = CurrentDataGrid.CurrentCell.RowIndex;
			string searchText = this.SearchInfo.Text;
			if ( !this.SearchInfo.DistinguishUpperLower ) searchText = searchText.ToLower();
			bool found = false;
			for ( int ii = 0; ii < ( this.SearchInfo.LoopTop ? 2 : 1 ); ++ii )
			{
				for ( int i = beginRow; i >= 0; --i )
				{
					for ( int j = beginCol; j >= 0; --j )
					{
						if ( CheckSearchText( searchText, (string)CurrentDataGrid[j, i].Value ) )
						{
							found = true;
							CurrentDataGrid.CurrentCell = CurrentDataGrid[j, i];
							break;
						}
					}
					beginCol = CurrentDataGrid.ColumnCount - 1;
					if ( found ) break;
				}
				beginRow = CurrentDataGrid.RowCount - 1;
				if ( found ) break;
			}
		}

		/// <summary>
		/// If the current cell matches, every occurrence inside it is replaced, and then the search
		/// moves on to the next match. Strings.Replace with start 1 and count -1 replaces all
		/// occurrences. CompareMethod.Text makes it case-insensitive, in step with the lowered
		/// search text.
		/// </summary>
		public void ReplaceCurrentCell()
		{
			if ( this.SearchInfo.Text == null || this.SearchInfo.Text == "" ) return;
			if ( this.SearchInfo.ReplaceText == null ) this.SearchInfo.ReplaceText = "";
			string searchText = this.SearchInfo.Text;
			if ( !this.SearchInfo.DistinguishUpperLower ) searchText = searchText.ToLower();
			string text = (string)CurrentDataGrid.CurrentCell.Value;
			if ( CheckSearchText( searchText, text ) )
			{
				string result = Microsoft.VisualBasic.Strings.Replace( text, searchText, this.SearchInfo.ReplaceText, 1, -1, this.SearchInfo.DistinguishUpperLower ? Microsoft.VisualBasic.CompareMethod.Binary : Microsoft.VisualBasic.CompareMethod.Text );
				AddUndoCellEdit( CurrentPage.undoInfoList, CurrentPage.undoCurrent, text, result,
					CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex );
				CurrentDataGrid.CurrentCell.Value = result;
			}
			SearchNext();
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		/// <summary>
		/// Applies the same replacement to every cell in row order. The entries form one UndoGroup,
		/// pushed only when something changed; the current cell does not move.
		/// </summary>
		public void ReplaceAll()
		{
			if ( this.SearchInfo.Text == null || this.SearchInfo.Text == "" ) return;
			if ( this.SearchInfo.ReplaceText == null ) this.SearchInfo.ReplaceText = "";
			string searchText = this.SearchInfo.Text;
			if ( !this.SearchInfo.DistinguishUpperLower ) searchText = searchText.ToLower();
			List<IUndoInfo> undoList = new List<IUndoInfo>();
			for ( int i = 0; i < CurrentDataGrid.RowCount; ++i )
			{
				for ( int j = 0; j < CurrentDataGrid.ColumnCount; ++j )
				{
					string text = (string)CurrentDataGrid[j, i].Value;
					if ( CheckSearchText( searchText, text ) )
					{
						string result = Microsoft.VisualBasic.Strings.Replace( text, searchText, this.SearchInfo.ReplaceText, 1, -1, this.SearchInfo.DistinguishUpperLower ? Microsoft.VisualBasic.CompareMethod.Binary : Microsoft.VisualBasic.CompareMethod.Text );
						AddUndoCellEdit( undoList, undoList.Count, text, result, j, i );
						CurrentDataGrid[j, i].Value = result;
					}
				}
			}
			if ( undoList.Count > 0 ) AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );
			dataGrid_CurrentCellChanged( CurrentDataGrid, null );
		}

		private void 次を検索ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			SearchNext();
		}

		private void 前を検索ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			SearchPrev();
		}

		private void 全て選択ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			CurrentDataGrid.SelectAll();
		}

		private void 設定ToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// The property dialog is modal and works on the current page.
			propertyForm.Page = CurrentPage;
			propertyForm.ShowDialog();
		}

		private void 行RToolStripMenuItem_Click( object sender, EventArgs e )
		{
			InsertRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
		}

		private void 列CToolStripMenuItem_Click( object sender, EventArgs e )
		{
			InsertColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
		}

		/// <summary>
		/// Toggles frozen panes. Freezing takes the top-left selected cell and freezes the column
		/// to its left and the row above it; DataGridView also freezes the columns and rows before
		/// a frozen one. Example: top-left (2,3) keeps columns 0–1 and rows 0–2 in place. A cell in
		/// column 0 or row 0 freezes nothing on that side.
		/// </summary>
		private void ウィンドウ枠の固定FToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentDataGrid.Frozen )
			{
				// FrozenColumn and FrozenRow return to -1, the value this toggle tests before
				// clearing each side.
				if ( CurrentDataGrid.FrozenColumn >= 0)
				{
					CurrentDataGrid.Columns[0].Frozen = false;
					CurrentDataGrid.FrozenColumn = -1;
				}
				if ( CurrentDataGrid.FrozenRow >= 0)
				{
					CurrentDataGrid.Rows[0].Frozen = false;
					CurrentDataGrid.FrozenRow = -1;
				}
			}
			else
			{
				DataGridViewCell cell = GetSelectedCellLeftTop( CurrentDataGrid );
				if ( cell.ColumnIndex > 0 )
				{
					CurrentDataGrid.Columns[cell.ColumnIndex - 1].Frozen = true;
					CurrentDataGrid.FrozenColumn = cell.ColumnIndex - 1;
				}
				if ( cell.RowIndex > 0 )
				{
					CurrentDataGrid.Rows[cell.RowIndex - 1].Frozen = true;
					CurrentDataGrid.FrozenRow = cell.RowIndex - 1;
				}
			}
			UpdateWindowFrameFrozen();
			CurrentDataGrid.Invalidate();
		}
		/// <summary>
		/// The menu label names the action the next click performs.
		/// </summary>
		private void UpdateWindowFrameFrozen()
		{
			if ( CurrentDataGrid.Frozen ) this.ウィンドウ枠の固定FToolStripMenuItem.Text = "ウィンドウ枠固定の解除(&F)";
			else this.ウィンドウ枠の固定FToolStripMenuItem.Text = "ウィンドウ枠の固定(&F)";
		}
		/// <summary>
		/// Next and previous wrap around: with 3 pages, next from 2 gives 0 and previous from 0
		/// gives 2.
		/// </summary>
		private void NextTabToolStripMenuItem_Click( object sender, EventArgs e )
		{
			tabControl1.SelectedTab = pageInfoList[( currentPageIndex + 1 ) % pageInfoList.Count].tabPage;
		}

		private void PrevTabToolStripMenuItem_Click( object sender, EventArgs e )
		{
			tabControl1.SelectedTab = pageInfoList[currentPageIndex > 0 ? currentPageIndex - 1 : pageInfoList.Count - 1].tabPage;
		}

		/// <summary>
		/// Inserts as many columns as the selection is wide, at its left edge, pushing the undo
		/// entry first, then moves to the top of the first new column. Example: cols 2–4 selected:
		/// 3 columns go in at 2, and the current cell becomes (2,0).
		/// </summary>
		private void InsertColumns(DataGridViewSimple dataGrid, List<IUndoInfo> undoList, int undoCurrent )
		{
			MinMaxRange range = GetSelectedCellsRange( dataGrid );
			int insertCount = range.maxColumn - range.minColumn + 1;
			UndoInsertColumn undo = new UndoInsertColumn( range.minColumn, insertCount );
			AddUndoInfo( undoList, undoCurrent, undo );
			CurrentDataGrid.InsertColumns( range.minColumn, insertCount );
			dataGrid.CurrentCell = dataGrid[range.minColumn, 0];
			dataGrid_CurrentCellChanged( dataGrid, null );
		}
		/// <summary>
		/// Row counterpart: inserts rows equal to the selection's height at its top row, with the
		/// current cell then at column 0 of that row.
		/// </summary>
		private void InsertRows(DataGridViewSimple dataGrid, List<IUndoInfo> undoList, int undoCurrent )
		{
			MinMaxRange range = GetSelectedCellsRange( dataGrid );
			int insertCount = range.maxRow - range.minRow + 1;
			UndoInsertRow undo = new UndoInsertRow( range.minRow, insertCount );
			AddUndoInfo( undoList, undoCurrent, undo );
			CurrentDataGrid.InsertRows( range.minRow, insertCount );
			dataGrid.CurrentCell = dataGrid[0, range.minRow];
			dataGrid_CurrentCellChanged( dataGrid, null );
		}

		/// <summary>
		/// UndoDeleteColumn is built from the grid before the removal. The current column is
		/// clamped to the last remaining one; deleting 30–31 of 32 columns leaves it at 29.
		/// </summary>
		private void DeleteSelectedColumns(DataGridViewSimple dataGrid, List<IUndoInfo> undoList, int undoCurrent )
		{
			MinMaxRange range = GetSelectedCellsRange( dataGrid );
			int deleteCount = range.maxColumn - range.minColumn + 1;
			UndoDeleteColumn undo = new UndoDeleteColumn( range.minColumn, deleteCount, dataGrid );
			AddUndoInfo( undoList, undoCurrent, undo );
			dataGrid.RemoveColumns( range.minColumn, deleteCount );
			dataGrid.CurrentCell = dataGrid[Math.Min( range.minColumn, dataGrid.ColumnCount - 1 ), 0];
			dataGrid_CurrentCellChanged( dataGrid, null );
		}
		/// <summary>
		/// Row counterpart, clamping to the last remaining row.
		/// </summary>
		private void DeleteSelectedRows(DataGridViewSimple dataGrid, List<IUndoInfo> undoList, int undoCurrent )
		{
			MinMaxRange range = GetSelectedCellsRange( dataGrid );
			int deleteCount = range.maxRow - range.minRow + 1;
			UndoDeleteRow undo = new UndoDeleteRow( range.minRow, deleteCount, dataGrid );
			AddUndoInfo( undoList, undoCurrent, undo );
			dataGrid.RemoveRows( range.minRow, deleteCount );
			dataGrid.CurrentCell = dataGrid[0, Math.Min( range.minRow, dataGrid.RowCount - 1 )];
			dataGrid_CurrentCellChanged( dataGrid, null );
		}

		/// <summary>
		/// A whole-grid selection does nothing. A whole row or column at the current cell inserts
		/// rows or columns without asking; otherwise the dialog chooses how cells shift.
		/// </summary>
		private void セルToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentDataGrid.AreAllCellsSelected( true ) ) return;
			if ( CurrentDataGrid.IsFullRowSelected( CurrentDataGrid.CurrentCell.RowIndex ) )
			{
				InsertRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
				return;
			}
			if ( CurrentDataGrid.IsFullColumnSelected( CurrentDataGrid.CurrentCell.ColumnIndex ) )
			{
				InsertColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
				return;
			}

			insertForm.Page = CurrentPage;
			insertForm.ShowDialog();
			if ( !insertForm.Canceled )
			{
				switch ( insertForm.ShiftType )
				{
				// Shift right appends columns equal to the selection width. In each selected row,
				// cells right of the selection move right by that width, walking from the right
				// end so each source is read before it is overwritten, and the selection is
				// emptied. Example: cols 1–2 in 32 columns: 34 columns, column j takes j−2 for j =
				// 33 down to 3, then 1–2 are blanked.
				case InsertForm.Shift.Right:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						List<IUndoInfo> undoList = new List<IUndoInfo>();
						CurrentDataGrid.FullSelectColumnStart = CurrentDataGrid.ColumnCount;
						CurrentDataGrid.FullSelectColumnEnd = CurrentDataGrid.ColumnCount + range.maxColumn - range.minColumn;
						CurrentDataGrid.FullSelectRowStart = -1;
						CurrentDataGrid.FullSelectRowEnd = -1;
						InsertRowColumn( undoList, undoList.Count );
						for ( int i = range.minRow; i <= range.maxRow; ++i )
						{
							for ( int j = CurrentDataGrid.ColumnCount - 1; j > range.maxColumn; --j )
							{
								int c0 = j - ( range.maxColumn - range.minColumn + 1 );
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, CurrentDataGrid[c0, i].Value, j, i );
								CurrentDataGrid[j, i].Value = CurrentDataGrid[c0, i].Value;
							}
						}
						for ( int i = range.minRow; i <= range.maxRow; ++i )
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, null, j, i );
								CurrentDataGrid[j, i].Value = null;
							}
						}
						AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );

						CurrentDataGrid.CurrentCell = CurrentDataGrid[range.minColumn, range.minRow];
					}
					break;
				// Shift down does the same with rows appended; only the selection's columns move
				// down.
				case InsertForm.Shift.Down:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						List<IUndoInfo> undoList = new List<IUndoInfo>();
						CurrentDataGrid.FullSelectColumnStart = -1;
						CurrentDataGrid.FullSelectColumnEnd = -1;
						CurrentDataGrid.FullSelectRowStart = CurrentDataGrid.RowCount;
						CurrentDataGrid.FullSelectRowEnd = CurrentDataGrid.RowCount + range.maxRow - range.minRow;
						InsertRowColumn( undoList, undoList.Count );
						for ( int i = CurrentDataGrid.RowCount - 1; i > range.maxRow; --i )
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								int r0 = i - ( range.maxRow - range.minRow + 1 );
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, CurrentDataGrid[j, r0].Value, j, i );
								CurrentDataGrid[j, i].Value = CurrentDataGrid[j, r0].Value;
							}
						}
						for ( int i = range.minRow; i <= range.maxRow; ++i )
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, null, j, i );
								CurrentDataGrid[j, i].Value = null;
							}
						}
						AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );

						CurrentDataGrid.CurrentCell = CurrentDataGrid[range.minColumn, range.minRow];
					}
					break;
				case InsertForm.Shift.Row:
					InsertRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
					break;
				case InsertForm.Shift.Column:
					InsertColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
					break;
				default:
					break;
				}
			}
		}

		/// <summary>
		/// Deletion mirrors insertion. A whole-grid selection empties every cell but keeps the
		/// grid's size; a whole row or column deletes without asking; otherwise the dialog chooses
		/// the shift.
		/// </summary>
		private void 削除ToolStripMenuItem1_Click( object sender, EventArgs e )
		{
			if ( CurrentDataGrid.AreAllCellsSelected( true ) )
			{
				List<IUndoInfo> undoList = new List<IUndoInfo>();
				for ( int i = 0; i < CurrentDataGrid.RowCount; ++i )
				{
					for ( int j = 0; j < CurrentDataGrid.ColumnCount; ++j )
					{
						AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, null, j, i );
						CurrentDataGrid[j, i].Value = null;
					}
				}
				AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );
				dataGrid_CurrentCellChanged( CurrentDataGrid, null );
				return;
			}
			if ( CurrentDataGrid.IsFullRowSelected( CurrentDataGrid.CurrentCell.RowIndex ) )
			{
				DeleteSelectedRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
				return;
			}
			if ( CurrentDataGrid.IsFullColumnSelected( CurrentDataGrid.CurrentCell.ColumnIndex ) )
			{
				DeleteSelectedColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
				return;
			}

			deleteForm.Page = CurrentPage;
			deleteForm.ShowDialog();
			if ( !deleteForm.Canceled )
			{
				switch ( deleteForm.ShiftType )
				{
				// Shift left: in each selected row, cells from the selection's left edge take the
				// value that width columns to their right, walking left to right so sources are
				// read first. The last width columns of those rows are then blanked. Example: cols
				// 1–2 in 32 columns: j = 1..29 take j+2, then 30–31 are emptied. The column count
				// never changes.
				case DeleteForm.Shift.Left:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int deleteCount = range.maxColumn - range.minColumn + 1;
						List<IUndoInfo> undoList = new List<IUndoInfo>();
						for ( int i = range.minRow; i <= range.maxRow; ++i )
						{
							for ( int j = range.minColumn; j < CurrentDataGrid.ColumnCount - deleteCount; ++j )
							{
								int c0 = j + deleteCount;
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, CurrentDataGrid[c0, i].Value, j, i );
								CurrentDataGrid[j, i].Value = CurrentDataGrid[c0, i].Value;
							}
						}
						for ( int i = range.minRow; i <= range.maxRow; ++i )
						{
							for ( int j = CurrentDataGrid.ColumnCount - deleteCount; j < CurrentDataGrid.ColumnCount; ++j )
							{
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, null, j, i );
								CurrentDataGrid[j, i].Value = null;
							}
						}
						AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );

						CurrentDataGrid.CurrentCell = CurrentDataGrid[range.minColumn, range.minRow];
					}
					break;
				// Shift up does the same on rows, within the selection's columns; the row count
				// never changes.
				case DeleteForm.Shift.Up:
					{
						MinMaxRange range = GetSelectedCellsRange( CurrentDataGrid );
						int deleteCount = range.maxRow - range.minRow + 1;
						List<IUndoInfo> undoList = new List<IUndoInfo>();
						for ( int i = range.minRow; i < CurrentDataGrid.RowCount - deleteCount; ++i )
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								int r0 = i + deleteCount;
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, CurrentDataGrid[j, r0].Value, j, i );
								CurrentDataGrid[j, i].Value = CurrentDataGrid[j, r0].Value;
							}
						}
						for ( int i = CurrentDataGrid.RowCount - deleteCount; i < CurrentDataGrid.RowCount; ++i )
						{
							for ( int j = range.minColumn; j <= range.maxColumn; ++j )
							{
								AddUndoCellEdit( undoList, undoList.Count, CurrentDataGrid[j, i].Value, null, j, i );
								CurrentDataGrid[j, i].Value = null;
							}
						}
						AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoGroup( undoList.ToArray() ) );

						CurrentDataGrid.CurrentCell = CurrentDataGrid[range.minColumn, range.minRow];
					}
					break;
				case DeleteForm.Shift.Row:
					DeleteSelectedRows( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
					break;
				case DeleteForm.Shift.Column:
					DeleteSelectedColumns( CurrentDataGrid, CurrentPage.undoInfoList, CurrentPage.undoCurrent );
					break;
				default:
					break;
				}
				// Whatever the choice, the formula bar is refreshed from the resulting current
				// cell.
				dataGrid_CurrentCellChanged( CurrentDataGrid, null );
			}
		}
		/// <summary>
		/// Formula-bar keys. Alt+Enter inserts a line break at the caret. Enter commits by moving
		/// focus to the grid, where the Leave handler records the edit, then moves one row down,
		/// adding a row at the bottom when needed.
		/// </summary>
		private void textBox1_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
		{
			TextBox textBox = (TextBox)sender;
			if ( e.KeyCode == Keys.Return )
			{
				if ( e.Alt )
				{
					int index = textBox.SelectionStart;
					textBox.Text = textBox.Text.Insert( index, "\r\n" );
					textBox.SelectionStart = index + 2;
					textBox.ScrollToCaret();
				}
				else
				{
					// Set before the cell changes, so the formula-bar update caused by the move is
					// not written into the new cell.
					leaveTextBox = true;
					CurrentDataGrid.Focus();
					int c = CurrentDataGrid.CurrentCell.ColumnIndex;
					int r = CurrentDataGrid.CurrentCell.RowIndex + 1;
					// Rows.Add returns the index of the new row, which becomes the target.
					if ( r >= CurrentDataGrid.RowCount ) r = CurrentDataGrid.Rows.Add( 1 );
					CurrentDataGrid.CurrentCell = CurrentDataGrid[c, r];
				}
			}
		}

		/// <summary>
		/// Refreshes the formula bar and the address label from the current cell; most edits call
		/// it directly with null arguments. Nothing happens when there is no current cell.
		/// </summary>
		private void dataGrid_CurrentCellChanged( Object sender, EventArgs e )
		{
			DataGridViewSimple dataGrid = (DataGridViewSimple)sender;
			if ( dataGrid.CurrentCell == null ) return;
			this.textBox1.Text = (string)dataGrid.CurrentCell.Value;
			this.textBox1.FitTextBoxHeight();
			// Baseline for the undo entry recorded when the formula bar loses focus.
			oldCellString = this.textBox1.Text;
			// The address is the column header text followed by the 1-based row number, then " :".
			toolStripLabel1.Text = DataGridViewSimple.GetColumnHeaderText( dataGrid.CurrentCell.ColumnIndex ) + ( dataGrid.CurrentCell.RowIndex + 1 ).ToString();
			toolStripLabel1.Text += " :";
		}

		/// <summary>
		/// While the formula bar has focus and the cell is not being edited, each keystroke goes
		/// straight into the cell. The undo entry comes once, on Leave, from oldCellString.
		/// </summary>
		private void textBox1_TextChanged( object sender, EventArgs e )
		{
			TextBox textBox = (TextBox)sender;
			if ( !CurrentDataGrid.CurrentCell.IsInEditMode && !leaveTextBox ) CurrentDataGrid.CurrentCell.Value = textBox.Text;
			if ( CurrentDataGrid.CurrentCell.IsInEditMode || !leaveTextBox )
			{
				this.textBox1.FitTextBoxHeight();
			}
		}

		/// <summary>
		/// True whenever the formula bar lacks focus, so programmatic text changes are not written
		/// back to the cell.
		/// </summary>
		private bool leaveTextBox = true;
		private string oldCellString;
		private void textBox1_Enter( object sender, EventArgs e )
		{
			TextBox textBox = (TextBox)sender;
			oldCellString = textBox.Text;
			leaveTextBox = false;
		}
		/// <summary>
		/// Records one undo entry for everything typed since Enter, then writes the final text
		/// again. The null checks cover a Leave with no grid or no current cell.
		/// </summary>
		private void textBox1_Leave( object sender, EventArgs e )
		{
			TextBox textBox = (TextBox)sender;
			if ( CurrentDataGrid != null && CurrentDataGrid.CurrentCell != null )
			{
				AddUndoCellEdit( CurrentPage.undoInfoList, CurrentPage.undoCurrent, oldCellString, textBox.Text,
					CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex );
				CurrentDataGrid.CurrentCell.Value = textBox.Text;
			}
			leaveTextBox = true;
		}

		/// <summary>
		/// Places the text box over toolStrip2, right of the address label. With the designer's
		/// label width of 57 and margins of 0 and 4, it starts 61 pixels in, and a 678-pixel strip
		/// gives a width of 678 − 64 = 614.
		/// </summary>
		private void toolStrip2_SizeChanged( object sender, EventArgs e )
		{
			ToolStrip toolStrip = (ToolStrip)sender;
			int w = this.toolStripLabel1.Width + this.toolStripLabel1.Margin.Left + toolStripLabel1.Margin.Right;
			this.textBox1.Left = toolStrip.Left + w;
			this.textBox1.Top = toolStrip.Top + 2;
			this.textBox1.Width = toolStrip.Width - ( w + 3 );
		}

		private void Form1_Shown( object sender, EventArgs e )
		{
			// The size handler runs once here so the box is placed before any resize.
			toolStrip2_SizeChanged( toolStrip2, e );
		}

		/// <summary>
		/// Sorts rows through ColumnCompare, built from the current cell's column and row. The
		/// UndoSort entry is created from the comparer and the grid before the sort runs.
		/// </summary>
		private void 昇順に並び替えToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentDataGrid == null ) return;
			IComparer compare = new ColumnCompare( SortOrder.Ascending, CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex );
			AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoSort( compare, CurrentDataGrid ) );
			CurrentDataGrid.Sort( compare );
		}

		/// <summary>
		/// Descending counterpart of the ascending sort, with the same undo handling.
		/// </summary>
		private void 降順に並び替えToolStripMenuItem_Click( object sender, EventArgs e )
		{
			if ( CurrentDataGrid == null ) return;
			IComparer compare = new ColumnCompare( SortOrder.Descending, CurrentDataGrid.CurrentCell.ColumnIndex, CurrentDataGrid.CurrentCell.RowIndex );
			AddUndoInfo( CurrentPage.undoInfoList, CurrentPage.undoCurrent, new UndoSort( compare, CurrentDataGrid ) );
			CurrentDataGrid.Sort( compare );
		}
	}
}
