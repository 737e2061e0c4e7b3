/*
 * Answers the settings dialog and checks how its choices change the saved bytes, or that Cancel
 * leaves the page defaults alone. Also reads the About dialog's label and checks that Select All
 * selects every cell.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class PropertyVersionTests
	{
		static void Answer( Form1 form, int encode, int delimiter, int enclose, string button )
		{
			// The lambda runs while the dialog is open: it sets the three combo boxes by index,
			// then presses the given button.
			Ui.Click<PropertyForm>( form, "設定ToolStripMenuItem", dialog =>
			{
				Ui.Get<ComboBox>( dialog, "encodeComboBox" ).SelectedIndex = encode;
				Ui.Get<ComboBox>( dialog, "delimiterComboBox" ).SelectedIndex = delimiter;
				Ui.Get<ComboBox>( dialog, "encloseComboBox" ).SelectedIndex = enclose;
				Ui.Press( dialog, button );
			} );
		}

		[Fact]
		public void SettingsChosenInTheDialogDecideHowTheFileIsSaved()
		{
			string path = Path.Combine( Path.GetTempPath(), "settings-utf8.csv" );
			using ( Form1 form = new Form1( new string[0] ) )
			{
				Ui.Fill( Ui.Grid( form ), "名前,12", "a b," );
				// Going by the saved bytes, index 3 is UTF-8 with a BOM, delimiter index 1 is tab,
				// and enclose index 2 quotes every non-empty cell.
				Answer( form, 3, 1, 2, "okButton" );
				Ui.Call( form, "SaveCsvFile", path );
			}
			string nl = "\r\n";
			// The first three bytes of the file must be the UTF-8 BOM.
			Assert.Equal( Encoding.UTF8.GetPreamble(), new ArraySegment<byte>( File.ReadAllBytes( path ), 0, 3 ) );
			// The empty cell after "a b" stays unquoted, and the row is cut at the last used
			// column.
			Assert.Equal( "\"名前\"\t\"12\"" + nl + "\"a b\"\t" + nl, File.ReadAllText( path, Encoding.UTF8 ) );
		}

		[Fact]
		public void CancelKeepsThePageSettings()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				Answer( form, 3, 1, 2, "cancelButton" );
				PageInfo page = Ui.Page( form );
				// A new page's defaults: Shift-JIS, comma, and Auto quoting.
				Assert.Equal( "shift_jis", page.fileEncode.WebName );
				Assert.Equal( ",", page.fileDelimiter );
				Assert.Equal( CellEncloseType.Auto, page.cellEncloseType );
			}
		}

		[Fact]
		public void VersionDialogShowsTheAssemblyNameAndVersion()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				string text = null;
				Ui.Click<VersionForm>( form, "バージョン情報ToolStripMenuItem", dialog =>
				{
					text = Ui.Get<Label>( dialog, "versionLabel" ).Text;
					Ui.Press( dialog, "okButton" );
				} );
				Assert.Equal( "CsvEditor バージョン " + typeof( Form1 ).Assembly.GetName().Version, text );
			}
		}

		[Fact]
		public void SelectAllMenuSelectsEveryCell()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				Ui.Get<ToolStripMenuItem>( form, "全て選択ToolStripMenuItem" ).PerformClick();
				Assert.True( Ui.Grid( form ).AreAllCellsSelected( false ) );
			}
		}
	}
}
