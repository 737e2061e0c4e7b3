/*
 * Raises mouse presses, moves and releases on the grid at pixel positions worked out from the
 * layout. It checks column selection, Shift-extension past the last column or row, the row-header
 * menu, resizing by dragging a divider and fitting a column by double-clicking one. Rows are taken
 * as 21 pixels high below the 23-high header.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	/// <summary>
	/// Presses, moves and releases raised on the grid as the mouse raises them. Columns are 80
	/// wide after the 52 wide row header, and the column header is 23 high.
	/// </summary>
	public class MouseTests
	{
		static Form1 NewForm()
		{
			Form1 form = new Form1( new string[0] );
			form.Show();
			// b2 holds two lines, and the second is the widest text in column B.
			Ui.Fill( Ui.Grid( form ), "a1,b1,c1", "a2,b2 and more\nthe longest line of all,c2", "a3,b3,c3" );
			// Refresh lays the grid out so that the pixel positions match the cells.
			Ui.Grid( form ).Refresh();
			return form;
		}

		static void Mouse( DataGridView grid, string handler, MouseButtons button, int x, int y, int clicks = 1 )
		{
			// The mouse handlers are protected, so they are called by reflection with the given
			// click count.
			Ui.Call( grid, handler, new MouseEventArgs( button, clicks, x, y, 0 ) );
		}

		[Fact]
		public void ALeftPressOnAColumnHeaderSelectsTheWholeColumn()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				// x = 52 + 80 + 40 is the middle of column B's header, and y = 10 is inside the
				// 23-pixel header.
				Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 80 + 40, 10 );
				Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 80 + 40, 10 );
				Assert.True( grid.IsFullColumnSelected( 1 ) );
				Assert.False( grid.IsFullColumnSelected( 0 ) );
				// −1 means no full row selection.
				Assert.Equal( new[] { 1, 1, -1 }, new[] { grid.FullSelectColumnStart, grid.FullSelectColumnEnd, grid.FullSelectRowStart } );
			}
		}

		/// <summary>
		/// Holds Shift down or lets it go in Mono's keyboard state, which Control.ModifierKeys reads.
		/// </summary>
		static void Shift( bool down )
		{
			// Reads the private static keyboard driver from Mono's X11 backend to reach its key
			// state table.
			object keyboard = typeof( Control ).Assembly.GetType( "System.Windows.Forms.XplatUIX11" ).GetField( "Keyboard", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null );
			( (byte[])keyboard.GetType().GetField( "key_state_table", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( keyboard ) )[16] = (byte)( down ? 0x80 : 0 );
		}

		[Fact]
		public void AShiftPressPastTheLastColumnOrRowExtendsTheSelectionToIt()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				Shift( true );
				try
				{
					// x = 52 + 32 × 80 + 40 lies past all 32 columns, and y = 23 + 21 + 10 is in
					// row 2. The selection grows to the last column across rows 1 and 2: 32 × 2
					// cells.
					Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 32 * 80 + 40, 23 + 21 + 10 );
					Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 32 * 80 + 40, 23 + 21 + 10 );
					Assert.Equal( 32 * 2, grid.SelectedCells.Count );
					// y = 23 + 64 × 21 + 10 lies past the last row, and x is in column B, so
					// columns A and B over 64 rows are selected: 2 × 64 cells.
					Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 80 + 40, 23 + 64 * 21 + 10 );
					Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 80 + 40, 23 + 64 * 21 + 10 );
					Assert.Equal( 2 * 64, grid.SelectedCells.Count );
				}
				finally
				{
					// Releases Shift even when an assertion fails, so that it does not stay down
					// for later tests.
					Shift( false );
				}
			}
		}

		[Fact]
		public void ARightPressOnARowHeaderOpensItsMenuWhoseDeleteRemovesTheRow()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				// x = 20 falls in the 52-wide row header, and y falls in row 2.
				Mouse( grid, "OnMouseDown", MouseButtons.Right, 20, 23 + 21 + 10 );
				Mouse( grid, "OnMouseUp", MouseButtons.Right, 20, 23 + 21 + 10 );
				ContextMenuStrip menu = Ui.Get<ContextMenuStrip>( form, "contextMenuStrip2" );
				Assert.True( menu.Visible );
				menu.Items["削除ToolStripMenuItem"].PerformClick();
				Assert.Equal( new[] { "a1,b1,c1", "a3,b3,c3" }, Ui.Rows( grid, 3, 2 ) );
				// After row 2 is deleted, the label reports A2 as the current cell.
				Assert.Equal( "A2 :", Ui.Get<ToolStripLabel>( form, "toolStripLabel1" ).Text );
			}
		}

		[Fact]
		public void ADividerDragResizesTheColumnAndTheOtherSelectedColumns()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 80 + 40, 10 );
				Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 80 + 40, 10 );
				// Adds column C to the full selection, beside column B.
				grid.FullColumnSelectChange( 2, true );
				// The press is 2 pixels left of the B|C divider at 52 + 160.
				Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 160 - 2, 10 );
				Mouse( grid, "OnMouseMove", MouseButtons.Left, 52 + 160 + 18, 10 );
				Mouse( grid, "OnMouseMove", MouseButtons.Left, 52 + 160 + 38, 10 );
				// The drag moves 40 pixels in all, so B goes from 80 to 120, C follows as a
				// selected column, and A stays at 80.
				Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 160 + 38, 10 );
				Assert.Equal( new[] { 80, 120, 120 }, new[] { grid.Columns[0].Width, grid.Columns[1].Width, grid.Columns[2].Width } );
			}
		}

		[Fact]
		public void ADividerDoubleClickFitsTheColumnToItsLongestLine()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				int expected;
				using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
				using ( Graphics graphics = Graphics.FromImage( bitmap ) )
					expected = (int)graphics.MeasureString( "the longest line of all", grid.Font ).Width + 4;
				Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 160 - 2, 10 );
				Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 160 - 2, 10 );
				// A single press and release come first, and then the same spot is pressed with a
				// click count of 2.
				Mouse( grid, "OnMouseDown", MouseButtons.Left, 52 + 160 - 2, 10, 2 );
				Mouse( grid, "OnMouseUp", MouseButtons.Left, 52 + 160 - 2, 10, 2 );
				Assert.Equal( expected, grid.Columns[1].Width );
			}
		}
	}
}
