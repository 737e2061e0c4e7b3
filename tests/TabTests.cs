/*
 * Opens real CSV files from the temp folder and works the tab menu items: close, close all, save
 * all, new, next and previous tab. Each test then checks the tab captions, the window title and
 * the grids. ThreeFiles writes one-line files whose first cell is the file's own name, so each
 * grid can be checked against its tab caption. One test answers the save question that closing a
 * changed page raises, using a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class TabTests
	{
		/// <summary>
		/// Each file holds one row, its own name then "x", and is rewritten on every call.
		/// </summary>
		static string[] ThreeFiles()
		{
			return new[] { "tab-a.csv", "tab-b.csv", "tab-c.csv" }.Select( name =>
			{
				string path = Path.Combine( Path.GetTempPath(), name );
				File.WriteAllText( path, name + ",x\r\n", Encoding.ASCII );
				return path;
			} ).ToArray();
		}

		static string[] TabTexts( Form1 form )
		{
			return Ui.Get<TabControl>( form, "tabControl1" ).TabPages.Cast<TabPage>().Select( page => page.Text ).ToArray();
		}

		static void Menu( Form1 form, string menuItem )
		{
			Ui.Get<ToolStripMenuItem>( form, menuItem ).PerformClick();
		}

		/// <summary>
		/// Each row gives the closed tab's index, the remaining captions and the tab expected to be
		/// shown. Closing the last tab shows the one before it; closing any other shows the tab
		/// that moves into its place.
		/// </summary>
		[Theory]
		[InlineData( 2, "tab-a.csv,tab-b.csv", "tab-b.csv" )]
		[InlineData( 1, "tab-a.csv,tab-c.csv", "tab-c.csv" )]
		[InlineData( 0, "tab-b.csv,tab-c.csv", "tab-b.csv" )]
		public void ClosingATabShowsItsNeighbourAndLeavesTheOtherFilesAlone( int closed, string left, string shown )
		{
			using ( Form1 form = new Form1( ThreeFiles() ) )
			{
				form.Show();
				TabControl tabs = Ui.Get<TabControl>( form, "tabControl1" );
				tabs.SelectedIndex = closed;
				// Text typed into textBox1 just before closing must not end up in any grid that
				// remains. The Assert.All below checks that every remaining page still holds only
				// its own file row.
				Ui.Grid( form ).CurrentCell = Ui.Grid( form )[1, 1];
				Ui.Get<TextBox>( form, "textBox1" ).Focus();
				Ui.Get<TextBox>( form, "textBox1" ).Text = "typed";

				Menu( form, "閉じるToolStripMenuItem" );

				Assert.Equal( left.Split( ',' ), TabTexts( form ) );
				Assert.Same( tabs.SelectedTab, Ui.Page( form ).tabPage );
				Assert.Equal( Path.Combine( Path.GetTempPath(), shown ) + " - MelteFen", form.Text );
				Assert.All( Ui.Get<System.Collections.Generic.List<PageInfo>>( form, "pageInfoList" ),
					page => Assert.Equal( new[] { page.tabPage.Text + ",x", ",", "," }, Ui.Rows( page.dataGrid, 2, 3 ) ) );
			}
		}

		[Fact]
		public void CloseAllLeavesOneBlankPage()
		{
			using ( Form1 form = new Form1( ThreeFiles() ) )
			{
				form.Show();
				Menu( form, "全て閉じるToolStripMenuItem" );
				Assert.Equal( new[] { "無題" }, TabTexts( form ) );
				Assert.Null( Ui.Grid( form )[0, 0].Value );
			}
		}

		[Fact]
		public void SaveAllLeavesTheTitleOnTheSelectedTab()
		{
			string[] files = ThreeFiles();
			using ( Form1 form = new Form1( files ) )
			{
				form.Show();
				Ui.Get<TabControl>( form, "tabControl1" ).SelectedIndex = 0;
				Menu( form, "全て保存ToolStripMenuItem" );
				Assert.Equal( files[0] + " - MelteFen", form.Text );
			}
		}

		[Fact]
		public void NewAddsAnUntitledPageOnlyWhenNoneIsUntouched()
		{
			using ( Form1 form = new Form1( ThreeFiles().Take( 1 ).ToArray() ) )
			{
				// The second New adds nothing, because the untitled page from the first is still
				// untouched. The new page has no file name.
				Menu( form, "新規作成ToolStripMenuItem" );
				Menu( form, "新規作成ToolStripMenuItem" );
				Assert.Equal( new[] { "tab-a.csv", "無題" }, TabTexts( form ) );
				Assert.Null( Ui.Page( form ).FileName );
			}
		}

		[Fact]
		public void NextAndPreviousTabWrapAtTheEnds()
		{
			using ( Form1 form = new Form1( ThreeFiles() ) )
			{
				form.Show();
				// The first next lands on tab-a, so the form opens with the last file's tab
				// selected and wraps to the front. Two previous steps from tab-b wrap back to
				// tab-c.
				Menu( form, "次のタブToolStripMenuItem" );
				Assert.Equal( "tab-a.csv", Ui.Page( form ).tabPage.Text );
				Menu( form, "次のタブToolStripMenuItem" );
				Assert.Equal( "tab-b.csv", Ui.Page( form ).tabPage.Text );
				Menu( form, "前のタブToolStripMenuItem" );
				Menu( form, "前のタブToolStripMenuItem" );
				Assert.Equal( "tab-c.csv", Ui.Page( form ).tabPage.Text );
			}
		}

		[Fact]
		public void CancellingTheSaveQuestionKeepsTheChangedPage()
		{
			using ( Form1 form = new Form1( ThreeFiles().Take( 1 ).ToArray() ) )
			{
				form.Show();
				Ui.Grid( form ).CurrentCell = Ui.Grid( form )[1, 0];
				Ui.Grid( form ).SelectAll();
				// Deleting every selected cell changes the page, so closing it asks whether to
				// save.
				Ui.Call( form, "dataGridView1_KeyDown", Ui.Grid( form ), new KeyEventArgs( Keys.Delete ) );
				bool asked = false;
				// PerformClick blocks while the modal question is open. The timer polls every 50
				// ms for a visible modal form and cancels it.
				Timer timer = new Timer { Interval = 50 };
				timer.Tick += ( s, e ) =>
				{
					Form question = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Visible && f.Modal );
					if ( question == null ) return;
					timer.Stop();
					asked = true;
					question.DialogResult = DialogResult.Cancel;
				};
				timer.Start();
				Menu( form, "閉じるToolStripMenuItem" );
				timer.Dispose();

				Assert.True( asked );
				// The asterisk shows the page still counts as changed. The undo afterwards shows
				// its history survived the cancelled close.
				Assert.Equal( new[] { "tab-a.csv*" }, TabTexts( form ) );
				Assert.Null( Ui.Grid( form )[0, 0].Value );
				Menu( form, "元に戻すToolStripMenuItem" );
				Assert.Equal( "tab-a.csv", Ui.Grid( form )[0, 0].Value );
			}
		}
	}
}
