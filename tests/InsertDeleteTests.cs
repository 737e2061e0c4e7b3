/*
 * Fills A1:E5 on a blank page, runs the Insert and Delete dialogs in each of their modes, and
 * checks the grid size and its top-left block. Each Run also undoes once and checks that the whole
 * grid matches its state before the dialog. The other tests cover deleting the last column and
 * row, emptying every cell, inserting copied cells and cancelling.
 */
using System.Linq;
using Xunit;

namespace CsvEditor.Tests
{
	public class InsertDeleteTests
	{
		/// <summary>
		/// Builds the five rows "A1,B1,C1,D1,E1" through "A5,B5,C5,D5,E5".
		/// </summary>
		static readonly string[] Cells = Enumerable.Range( 1, 5 ).Select( r => string.Join( ",", "ABCDE".Select( c => c + r.ToString() ) ) ).ToArray();

		/// <summary>
		/// Runs the menu on A1:E5 with B2:D4 selected (or only A1), answers the dialog with the
		/// radio button and the button given, and returns the grid's size and its top-left 8 by 7
		/// cells; one undo must then give back the grid as it was.
		/// </summary>
		static string[] Run( string menuItem, string radioButton, string button = "okButton", bool onlyA1 = false )
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				Ui.Fill( grid, Cells );
				if ( onlyA1 ) Ui.Select( grid, 0, 0, 0, 0 );
				else Ui.Select( grid, 1, 1, 3, 3 );
				// Snapshots every cell, so the undo check covers the whole grid and not just the
				// top-left block.
				string[] before = Ui.Rows( grid, grid.ColumnCount, grid.RowCount );

				// The cell-insert menu item opens InsertForm, and any other item given here opens
				// DeleteForm.
				if ( menuItem == "セルToolStripMenuItem" ) Ui.Click<InsertForm>( form, menuItem, dialog => { Ui.Check( dialog, radioButton ); Ui.Press( dialog, button ); } );
				else Ui.Click<DeleteForm>( form, menuItem, dialog => { Ui.Check( dialog, radioButton ); Ui.Press( dialog, button ); } );
				// The first entry is "columns x rows", for example "32x64" for an unchanged page.
				string[] after = new[] { grid.ColumnCount + "x" + grid.RowCount }.Concat( Ui.Rows( grid, 8, 7 ) ).ToArray();

				Ui.Get<System.Windows.Forms.ToolStripMenuItem>( form, "元に戻すToolStripMenuItem" ).PerformClick();
				Assert.Equal( before, Ui.Rows( grid, grid.ColumnCount, grid.RowCount ) );
				return after;
			}
		}

		[Fact]
		public void InsertDialogShiftsCellsOrInsertsRowsAndColumns()
		{
			// Shift right: B2:D4 moves 3 columns right in rows 2 to 4 only, and the grid grows
			// from 32 to 35 columns to hold the shifted cells.
			Assert.Equal( new[] { "35x64", "A1,B1,C1,D1,E1,,,", "A2,,,,B2,C2,D2,E2", "A3,,,,B3,C3,D3,E3", "A4,,,,B4,C4,D4,E4", "A5,B5,C5,D5,E5,,,", ",,,,,,,", ",,,,,,," },
				Run( "セルToolStripMenuItem", "rightRadioButton" ) );
			// Shift down: B2:D4 moves 3 rows down in columns B to D, so the grid grows from 64 to
			// 67 rows.
			Assert.Equal( new[] { "32x67", "A1,B1,C1,D1,E1,,,", "A2,,,,E2,,,", "A3,,,,E3,,,", "A4,,,,E4,,,", "A5,B2,C2,D2,E5,,,", ",B3,C3,D3,,,,", ",B4,C4,D4,,,," },
				Run( "セルToolStripMenuItem", "downRadioButton" ) );
			// Whole rows: 3 blank rows go in above row 2.
			Assert.Equal( new[] { "32x67", "A1,B1,C1,D1,E1,,,", ",,,,,,,", ",,,,,,,", ",,,,,,,", "A2,B2,C2,D2,E2,,,", "A3,B3,C3,D3,E3,,,", "A4,B4,C4,D4,E4,,," },
				Run( "セルToolStripMenuItem", "rowRadioButton" ) );
			// Whole columns: 3 blank columns go in before column B in every row.
			Assert.Equal( new[] { "35x64", "A1,,,,B1,C1,D1,E1", "A2,,,,B2,C2,D2,E2", "A3,,,,B3,C3,D3,E3", "A4,,,,B4,C4,D4,E4", "A5,,,,B5,C5,D5,E5", ",,,,,,,", ",,,,,,," },
				Run( "セルToolStripMenuItem", "columnRadioButton" ) );
			// With only A1 selected, row 1 shifts right by one column and the grid gets 33
			// columns.
			Assert.Equal( new[] { "33x64", ",A1,B1,C1,D1,E1,,", "A2,B2,C2,D2,E2,,,", "A3,B3,C3,D3,E3,,,", "A4,B4,C4,D4,E4,,,", "A5,B5,C5,D5,E5,,,", ",,,,,,,", ",,,,,,," },
				Run( "セルToolStripMenuItem", "rightRadioButton", onlyA1: true ) );
		}

		[Fact]
		public void DeleteDialogPullsCellsInOrRemovesRowsAndColumns()
		{
			// Shift left: E2:E4 moves into column B and the column count stays 32.
			Assert.Equal( new[] { "32x64", "A1,B1,C1,D1,E1,,,", "A2,E2,,,,,,", "A3,E3,,,,,,", "A4,E4,,,,,,", "A5,B5,C5,D5,E5,,,", ",,,,,,,", ",,,,,,," },
				Run( "削除ToolStripMenuItem1", "leftRadioButton" ) );
			// Shift up: B5:D5 moves up into row 2, rows 3 to 5 of B to D empty, and the row count
			// stays 64.
			Assert.Equal( new[] { "32x64", "A1,B1,C1,D1,E1,,,", "A2,B5,C5,D5,E2,,,", "A3,,,,E3,,,", "A4,,,,E4,,,", "A5,,,,E5,,,", ",,,,,,,", ",,,,,,," },
				Run( "削除ToolStripMenuItem1", "upRadioButton" ) );
			// Deleting rows 2 to 4 leaves 64 − 3 = 61 rows.
			Assert.Equal( new[] { "32x61", "A1,B1,C1,D1,E1,,,", "A5,B5,C5,D5,E5,,,", ",,,,,,,", ",,,,,,,", ",,,,,,,", ",,,,,,,", ",,,,,,," },
				Run( "削除ToolStripMenuItem1", "rowRadioButton" ) );
			// Deleting columns B to D leaves 32 − 3 = 29 columns.
			Assert.Equal( new[] { "29x64", "A1,E1,,,,,,", "A2,E2,,,,,,", "A3,E3,,,,,,", "A4,E4,,,,,,", "A5,E5,,,,,,", ",,,,,,,", ",,,,,,," },
				Run( "削除ToolStripMenuItem1", "columnRadioButton" ) );
		}

		[Fact]
		public void DeletingTheLastColumnOrRowMakesTheNewLastOneCurrentAndDeletingAllEmptiesTheCells()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				// The current cell is set in the last column so that the delete has to move it.
				grid.CurrentCell = grid[31, 0];
				Ui.Call( form, "FullColumnSelect", 31 );
				Ui.Get<System.Windows.Forms.ToolStripMenuItem>( form, "削除ToolStripMenuItem1" ).PerformClick();
				// After the delete, column 30 is the last one left and becomes current.
				Assert.Equal( new[] { 31, 30 }, new[] { grid.ColumnCount, grid.CurrentCell.ColumnIndex } );
				grid.CurrentCell = grid[0, 63];
				Ui.Call( form, "FullRowSelect", 63 );
				Ui.Get<System.Windows.Forms.ToolStripMenuItem>( form, "削除ToolStripMenuItem1" ).PerformClick();
				Assert.Equal( new[] { 63, 62 }, new[] { grid.RowCount, grid.CurrentCell.RowIndex } );
				Ui.Fill( grid, Cells );
				// Columns 0 to 30 are marked as one full selection, and each one is then selected
				// through the form.
				grid.FullSelectColumnStart = 0;
				grid.FullSelectColumnEnd = 30;
				for ( int i = 0; i <= 30; ++i ) Ui.Call( form, "FullColumnSelect", i );
				// This is the other delete item: it keeps the grid at 31 by 63 and only empties
				// the cells.
				Ui.Get<System.Windows.Forms.ToolStripMenuItem>( form, "削除ToolStripMenuItem" ).PerformClick();
				Assert.Equal( new[] { "31x63" }.Concat( Enumerable.Repeat( ",,,,", 5 ) ), new[] { grid.ColumnCount + "x" + grid.RowCount }.Concat( Ui.Rows( grid, 5, 5 ) ) );
			}
		}

		[Fact]
		public void InsertCopiedCellsInsertsMarkedColumnsAndPastesIntoThem()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				Ui.Fill( grid, Cells );
				Ui.Select( grid, 2, 0, 2, 0 );
				grid.FullSelectColumnStart = 2;
				grid.FullSelectColumnEnd = 2;
				// Two tab-separated values make one copied row that is two columns wide.
				System.Windows.Forms.Clipboard.SetText( "x\ty" );
				Ui.Get<System.Windows.Forms.ToolStripMenuItem>( form, "コピーしたセルの挿入ToolStripMenuItem" ).PerformClick();
				// Two columns are inserted before the marked column C and filled from the
				// clipboard, so the grid goes from 32 to 34 columns.
				Assert.Equal( new[] { "A1,B1,x,y,C1,D1,E1", "A2,B2,,,C2,D2,E2" }, Ui.Rows( grid, 7, 2 ) );
				Assert.Equal( 34, grid.ColumnCount );
			}
		}

		[Fact]
		public void CancelChangesNothing()
		{
			// Cells padded to the 8-column window, plus two blank rows, at the starting 32 by 64
			// size.
			string[] unchanged = new[] { "32x64" }.Concat( Cells.Select( row => row + ",,," ) ).Concat( new[] { ",,,,,,,", ",,,,,,," } ).ToArray();
			Assert.Equal( unchanged, Run( "セルToolStripMenuItem", "columnRadioButton", "cancelButton" ) );
			Assert.Equal( unchanged, Run( "削除ToolStripMenuItem1", "columnRadioButton", "cancelButton" ) );
		}
	}
}
