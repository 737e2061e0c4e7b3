/*
 * Opens a 60-row, 15-column file and moves the current cell with arrow keys, with and without
 * frozen panes. It checks which rows and columns the grid scrolls into view, and that painting
 * frozen panes returns.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class ScrollTests
	{
		static Form1 OpenSixtyRows()
		{
			string path = Path.Combine( Path.GetTempPath(), "scroll-60.csv" );
			// Each cell holds its own row and column, such as r1c1, so every value is distinct.
			File.WriteAllLines( path, Enumerable.Range( 1, 60 ).Select( r => string.Join( ",", Enumerable.Range( 1, 15 ).Select( c => "r" + r + "c" + c ) ) ) );
			Form1 form = new Form1( new[] { path } );
			form.Show();
			// Lets the shown form process pending messages so that its layout is done before the
			// tests measure scrolling.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void MovingDownScrollsTheRowsThatThePaintingShows()
		{
			using ( Form1 form = OpenSixtyRows() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid.Focus();
				grid.CurrentCell = grid[0, 0];
				for ( int i = 0; i < 39; ++i ) Ui.Call( grid, "ProcessDataGridViewKey", new KeyEventArgs( Keys.Down ) );
				Assert.Equal( 39, grid.CurrentCell.RowIndex );
				// After 39 moves down from row 0, the view must have scrolled off the top, and row
				// 39 must be among the rows shown.
				Assert.InRange( grid.FirstDisplayedScrollingRowIndex, 1, 39 );
				Assert.InRange( 39, grid.FirstDisplayedScrollingRowIndex, grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount( false ) - 1 );
			}
		}

		[Fact]
		public void FrozenPanesPaintWithoutHanging()
		{
			using ( Form1 form = OpenSixtyRows() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid.CurrentCell = grid[2, 3];
				Ui.Get<ToolStripMenuItem>( form, "ウィンドウ枠の固定FToolStripMenuItem" ).PerformClick();
				// Freezing at C4 makes column 1 and row 2 the last frozen ones, and C4 the first
				// scrolling cell.
				Assert.Equal( new[] { 1, 2 }, new[] { grid.FrozenColumn, grid.FrozenRow } );
				Assert.Equal( new[] { 2, 3 }, new[] { grid.FirstDisplayedScrollingColumnIndex, grid.FirstDisplayedScrollingRowIndex } );

				// Painting runs on a background thread, so a hang fails the test after 10 seconds
				// instead of blocking it. The thread does not keep the process alive.
				Thread paint = new Thread( () =>
				{
					using ( Bitmap bitmap = new Bitmap( grid.Width, grid.Height ) )
						grid.DrawToBitmap( bitmap, new Rectangle( Point.Empty, grid.Size ) );
				} ) { IsBackground = true };
				paint.Start();
				Assert.True( paint.Join( 10000 ), "painting the frozen panes did not return" );
			}
		}

		[Fact]
		public void MovingBackPastFrozenPanesBringsTheCellOutFromUnderThem()
		{
			using ( Form1 form = OpenSixtyRows() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid.Focus();
				grid.CurrentCell = grid[2, 3];
				Ui.Get<ToolStripMenuItem>( form, "ウィンドウ枠の固定FToolStripMenuItem" ).PerformClick();
				// From C4: 36 downs reach row 39, 12 rights reach column 14, 31 ups return to row
				// 8, and 10 lefts return to column 4.
				for ( int i = 0; i < 36; ++i ) Ui.Call( grid, "ProcessDataGridViewKey", new KeyEventArgs( Keys.Down ) );
				for ( int i = 0; i < 12; ++i ) Ui.Call( grid, "ProcessDataGridViewKey", new KeyEventArgs( Keys.Right ) );
				for ( int i = 0; i < 31; ++i ) Ui.Call( grid, "ProcessDataGridViewKey", new KeyEventArgs( Keys.Up ) );
				for ( int i = 0; i < 10; ++i ) Ui.Call( grid, "ProcessDataGridViewKey", new KeyEventArgs( Keys.Left ) );
				Assert.Equal( new[] { 4, 8 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex } );
				// The grid must scroll back so that E9 is the first scrolling cell and not hidden
				// under the frozen panes.
				Assert.Equal( new[] { 4, 8 }, new[] { grid.FirstDisplayedScrollingColumnIndex, grid.FirstDisplayedScrollingRowIndex } );
			}
		}
	}
}
