/*
 * Writes CSV files in several encodings to the temp folder, opens them through Form1, and checks
 * the cells, the page's encoding and its delimiter. It saves a page and reads the bytes back, then
 * checks that a closed form's settings come back in the next one. Each temp file has a fixed name
 * and is overwritten on each run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class FileTests
	{
		static string TempFile( string name, string text, Encoding encoding )
		{
			string path = Path.Combine( Path.GetTempPath(), name );
			File.WriteAllText( path, text, encoding );
			return path;
		}

		[Fact]
		public void StartWithNoFilesShowsOneBlankPage()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				TabControl tabs = Ui.Get<TabControl>( form, "tabControl1" );
				Assert.Equal( "無題", ( (TabPage)Assert.Single( tabs.TabPages ) ).Text );
				// A blank page is 32 columns by 64 rows.
				Assert.Equal( 32, Ui.Grid( form ).ColumnCount );
				Assert.Equal( 64, Ui.Grid( form ).RowCount );
			}
		}

		[Fact]
		public void OpeningFilesPutsTheirTextInTheCells()
		{
			// The quoted field holds a comma but must read back as the single cell 東京,都.
			string sjis = TempFile( "open-sjis.csv", "名前,住所\r\n山田,\"東京,都\"\r\n", Encoding.GetEncoding( "shift-jis" ) );
			string utf8 = TempFile( "open-utf8.csv", "名前,住所\n鈴木,大阪\n", new UTF8Encoding( false ) );
			string tabs = TempFile( "open-tab.txt", "a,b\tc\n", Encoding.ASCII );
			string euc = TempFile( "open-euc.csv", "id,name\r\n1,佐藤\r\n2,鈴木", Encoding.GetEncoding( "euc-jp" ) );
			using ( Form1 form = new Form1( new[] { sjis } ) )
			{
				Assert.Equal( new[] { "名前,住所", "山田,東京,都" }, Ui.Rows( Ui.Grid( form ), 2, 2 ) );
				// .NET reports Shift-JIS under the web name shift_jis.
				Assert.Equal( "shift_jis", Ui.Page( form ).fileEncode.WebName );

				form.LoadCsvFile( utf8 );
				Assert.Equal( new[] { "名前,住所", "鈴木,大阪" }, Ui.Rows( Ui.Grid( form ), 2, 2 ) );
				// UTF-8 without a BOM is expected to come back as the plain Encoding.UTF8
				// instance.
				Assert.Equal( Encoding.UTF8, Ui.Page( form ).fileEncode );
				Assert.Equal( "open-utf8.csv", Ui.Get<TabControl>( form, "tabControl1" ).SelectedTab.Text );

				form.LoadCsvFile( tabs );
				// This file is split at the tab rather than the comma, so a,b stays one cell.
				Assert.Equal( "\t", Ui.Page( form ).fileDelimiter );
				Assert.Equal( new[] { "a,b", "c" }, new[] { (string)Ui.Grid( form )[0, 0].Value, (string)Ui.Grid( form )[1, 0].Value } );

				// Too short for UTF.Unknown to name; the stand-in tells it from Shift-JIS by its bytes.
				form.LoadCsvFile( euc );
				Assert.Equal( new[] { "id,name", "1,佐藤", "2,鈴木" }, Ui.Rows( Ui.Grid( form ), 2, 3 ) );
				Assert.Equal( "euc-jp", Ui.Page( form ).fileEncode.WebName );
			}
		}

		[Fact]
		public void SavingWritesThePageEncodingWithQuotesWhereNeeded()
		{
			string path = Path.Combine( Path.GetTempPath(), "save-sjis.csv" );
			using ( Form1 form = new Form1( new string[0] ) )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid[0, 0].Value = "日本";
				grid[1, 0].Value = "a,b";
				grid[2, 0].Value = "say \"hi\"";
				grid[0, 1].Value = "x\ny";
				// SaveCsvFile is private and is reached by reflection.
				Ui.Call( form, "SaveCsvFile", path );
			}
			string nl = "\r\n";
			// Only fields with a comma, a quote or a line break are quoted, and inner quotes are
			// doubled. Row 2 is padded to the three columns that row 1 uses, and each line ends in
			// CRLF.
			Assert.Equal( "日本,\"a,b\",\"say \"\"hi\"\"\"" + nl + "\"x\ny\",," + nl,
				File.ReadAllText( path, Encoding.GetEncoding( "shift-jis" ) ) );

			// Reopening the saved file must give back the same four values, the embedded line
			// break included.
			using ( Form1 form = new Form1( new[] { path } ) )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				Assert.Equal( new object[] { "日本", "a,b", "say \"hi\"", "x\ny" }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[2, 0].Value, grid[0, 1].Value } );
			}
		}

		[Fact]
		public void ClosingWritesTheConfigThatTheNextStartRestores()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				form.Location = new Point( 123, 77 );
				form.SearchInfo.Text = "needle";
				Ui.Get<Form>( form, "searchForm" ).Location = new Point( 5, 5 );
				// The replace form is shown first so that it exists and its location can be set
				// and saved.
				form.ShowReplaceForm( "" );
				Ui.Get<Form>( form, "replaceForm" ).Location = new Point( 211, 99 );
				// Closing writes the config, and the second Form1 must then read back the form
				// position, the replace form position and the search text.
				form.Close();
			}
			using ( Form1 form = new Form1( new string[0] ) )
			{
				Assert.Equal( new Point( 123, 77 ), form.Location );
				Assert.Equal( new Point( 211, 99 ), Ui.Get<Form>( form, "replaceForm" ).Location );
				Assert.Equal( "needle", form.SearchInfo.Text );
			}
		}
	}
}
