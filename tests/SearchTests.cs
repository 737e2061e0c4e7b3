/*
 * Drives the search and replace dialogs through their menu items and buttons, then checks which
 * cell becomes current and what the grid holds afterwards. Each test builds a fresh form with the
 * same three-row sheet. OpenDialog sets the dialog's search text and check boxes before a button
 * is pressed. Positions are read back as column and row pairs, and the expected hits run left to
 * right, then top to bottom.
 */
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class SearchTests
	{
		/// <summary>
		/// Non-empty cells are (0,0) "Tokyo", (2,0) "tokyo", (1,1) "Tokyo-to" and (0,2) "Osaka".
		/// Empty values become null cells.
		/// </summary>
		static Form1 NewForm()
		{
			Form1 form = new Form1( new string[0] );
			form.Show();
			Ui.Fill( Ui.Grid( form ),
				"Tokyo,,tokyo",
				",Tokyo-to,",
				"Osaka,," );
			return form;
		}

		/// <summary>
		/// The 置換 item opens the replaceForm dialog, and any other item opens searchForm. Every
		/// option is written on each call, so settings from an earlier call don't carry over.
		/// </summary>
		static Form OpenDialog( Form1 form, string menuItem, string text, bool distinguishUpperLower = false, bool completeMatch = false, bool loopTop = true )
		{
			Ui.Get<ToolStripMenuItem>( form, menuItem ).PerformClick();
			Form dialog = Ui.Get<Form>( form, menuItem == "置換ToolStripMenuItem" ? "replaceForm" : "searchForm" );
			Ui.Get<TextBox>( dialog, "searchTextBox" ).Text = text;
			Ui.Get<CheckBox>( dialog, "distinguishUpperLowerCheckBox" ).Checked = distinguishUpperLower;
			Ui.Get<CheckBox>( dialog, "completeMatchCheckBox" ).Checked = completeMatch;
			Ui.Get<CheckBox>( dialog, "loopTopCheckBox" ).Checked = loopTop;
			return dialog;
		}

		/// <summary>
		/// Column comes first, so { 2, 0 } is the third cell of the first row.
		/// </summary>
		static int[] Current( Form1 form )
		{
			DataGridViewCell cell = Ui.Grid( form ).CurrentCell;
			return new[] { cell.ColumnIndex, cell.RowIndex };
		}

		[Fact]
		public void SearchDialogMovesToTheNextAndPreviousMatch()
		{
			using ( Form1 form = NewForm() )
			{
				Form dialog = OpenDialog( form, "検索ToolStripMenuItem2", "Tokyo" );
				Ui.Press( dialog, "searchNextButton" );
				// Matching ignores case and accepts part of a cell, so "tokyo" at column 2 is the
				// first hit after (0,0).
				Assert.Equal( new[] { 2, 0 }, Current( form ) );
				Ui.Press( dialog, "searchNextButton" );
				Assert.Equal( new[] { 1, 1 }, Current( form ) );
				Ui.Press( dialog, "searchPrevButton" );
				Assert.Equal( new[] { 2, 0 }, Current( form ) );
				// The 検索 menu's items search with what the dialog last set.
				Ui.Get<ToolStripMenuItem>( form, "次を検索ToolStripMenuItem" ).PerformClick();
				Assert.Equal( new[] { 1, 1 }, Current( form ) );
				Ui.Get<ToolStripMenuItem>( form, "前を検索ToolStripMenuItem" ).PerformClick();
				Assert.Equal( new[] { 2, 0 }, Current( form ) );
			}
		}

		[Fact]
		public void SearchOptionsDecideWhichCellsMatch()
		{
			using ( Form1 form = NewForm() )
			{
				// With case respected, the lowercase "tokyo" is skipped and "Tokyo-to" is the next
				// hit.
				Ui.Press( OpenDialog( form, "検索ToolStripMenuItem2", "Tokyo", distinguishUpperLower: true ), "searchNextButton" );
				Assert.Equal( new[] { 1, 1 }, Current( form ) );

				// "Tokyo-to" fails a complete match, so the search wraps from (1,1) past the end
				// and lands on "Tokyo" at (0,0).
				Ui.Press( OpenDialog( form, "検索ToolStripMenuItem2", "tokyo", completeMatch: true ), "searchNextButton" );
				Assert.Equal( new[] { 0, 0 }, Current( form ) );

				// With wrapping off, nothing lies before (0,0), so the current cell stays put.
				// With wrapping on, the backward search lands on the last match, "Tokyo-to".
				Ui.Press( OpenDialog( form, "検索ToolStripMenuItem2", "Tokyo", loopTop: false ), "searchPrevButton" );
				Assert.Equal( new[] { 0, 0 }, Current( form ) );
				Ui.Press( OpenDialog( form, "検索ToolStripMenuItem2", "Tokyo" ), "searchPrevButton" );
				Assert.Equal( new[] { 1, 1 }, Current( form ) );

				// An empty search text leaves the current cell where it was.
				Ui.Press( OpenDialog( form, "検索ToolStripMenuItem2", "" ), "searchNextButton" );
				Assert.Equal( new[] { 1, 1 }, Current( form ) );
			}
		}

		[Fact]
		public void ReplaceChangesTheCurrentMatchAndMovesToTheNext()
		{
			using ( Form1 form = NewForm() )
			{
				// The search dialog's replace button opens the replace dialog and carries over the
				// search text.
				Ui.Press( OpenDialog( form, "検索ToolStripMenuItem2", "Tokyo" ), "replaceButton" );
				Form dialog = Ui.Get<Form>( form, "replaceForm" );
				Assert.True( dialog.Visible );
				Assert.Equal( "Tokyo", Ui.Get<TextBox>( dialog, "searchTextBox" ).Text );
				Ui.Get<TextBox>( dialog, "replaceTextBox" ).Text = "Osaka";
				// The first press replaces the match in the current cell (0,0) and then moves to
				// the next match, (2,0).
				Ui.Press( dialog, "replaceButton" );
				Assert.Equal( new[] { "Osaka,,tokyo" }, Ui.Rows( Ui.Grid( form ), 3, 1 ) );
				Assert.Equal( new[] { 2, 0 }, Current( form ) );
				Ui.Press( dialog, "replaceButton" );
				Assert.Equal( new[] { "Osaka,,Osaka" }, Ui.Rows( Ui.Grid( form ), 3, 1 ) );
			}
		}

		[Fact]
		public void ReplaceAllChangesEveryMatchAndUndoesInOneStep()
		{
			using ( Form1 form = NewForm() )
			{
				Form dialog = OpenDialog( form, "置換ToolStripMenuItem", "tokyo" );
				Ui.Get<TextBox>( dialog, "replaceTextBox" ).Text = "Osaka";
				// A case-blind replace-all also rewrites the "Tokyo" inside "Tokyo-to". The single
				// undo then restores all three changed cells.
				Ui.Press( dialog, "replaceAllButton" );
				Assert.Equal( "Osaka", Ui.Get<TextBox>( form, "textBox1" ).Text );
				Assert.Equal( new[] { "Osaka,,Osaka", ",Osaka-to,", "Osaka,," }, Ui.Rows( Ui.Grid( form ), 3, 3 ) );

				Ui.Get<ToolStripMenuItem>( form, "元に戻すToolStripMenuItem" ).PerformClick();
				Assert.Equal( new[] { "Tokyo,,tokyo", ",Tokyo-to,", "Osaka,," }, Ui.Rows( Ui.Grid( form ), 3, 3 ) );

				// No replace text is set here, so the replace dialog keeps "Osaka" from its last
				// use.
				dialog = OpenDialog( form, "置換ToolStripMenuItem", "Tokyo", distinguishUpperLower: true );
				Ui.Press( dialog, "replaceAllButton" );
				Assert.Equal( new[] { "Osaka,,tokyo", ",Osaka-to,", "Osaka,," }, Ui.Rows( Ui.Grid( form ), 3, 3 ) );
			}
		}
	}
}
