/*
 * Raises key events on the grid and its editing control by reflection, then checks where the
 * current cell lands, what the cell holds and how the selection and undo behave. NewForm lays out
 * blocks of filled cells with blank gaps between them, so that Ctrl+arrow moves stop at known
 * cells.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	/// <summary>
	/// Keys raised on the grid, and on its editing control, as Mono's key handling raises them.
	/// </summary>
	public class KeyTests
	{
		static Form1 NewForm()
		{
			Form1 form = new Form1( new string[0] );
			form.Show();
			DataGridViewSimple grid = Ui.Grid( form );
			grid.Focus();
			// Column A holds rows 1 to 3, columns J, K, M and N hold rows 1 to 5, and the rest are
			// blank, so every block edge is at a known cell.
			Ui.Fill( grid,
				"a1,,,,,,,,,j1,k1,,m1,n1",
				"a2,,,,,,,,,j2,k2,,m2,n2",
				"a3,,,,,,,,,j3,k3,,m3,n3",
				",,,,,,,,,j4,k4,,m4,n4",
				",,,,,,,,,j5,k5,,m5,n5" );
			return form;
		}

		static string KeyFrom( DataGridView grid, int column, int row, params Keys[] keys )
		{
			grid.CurrentCell = grid[column, row];
			// OnKeyDown is protected, so each key is raised through reflection in the given order.
			foreach ( Keys key in keys ) Ui.Call( grid, "OnKeyDown", new KeyEventArgs( key ) );
			// Returns a name such as "A3", built from the column header text and the row index
			// plus one.
			return DataGridViewSimple.GetColumnHeaderText( grid.CurrentCell.ColumnIndex ) + ( grid.CurrentCell.RowIndex + 1 );
		}

		static TextBox Edit( DataGridView grid, string text )
		{
			grid.BeginEdit( false );
			TextBox editor = (TextBox)grid.EditingControl;
			editor.Text = text;
			// Puts the caret at the end of the text, where a later insert lands.
			editor.SelectionStart = text.Length;
			return editor;
		}

		[Fact]
		public void KeysThatForm1HandlesAreNotHandledAgainByTheGrid()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				// Ctrl+Down from A1 must stop at A3, the end of the block. If the grid also
				// handled the key, the cell would move a second time.
				Assert.Equal( "A3", KeyFrom( grid, 0, 0, Keys.Control | Keys.Down ) );
				// From J1, the end of the J:K block is K1. Moving again would carry on to M1.
				Assert.Equal( "K1", KeyFrom( grid, 9, 0, Keys.Control | Keys.Right ) );
				// Ctrl+End goes to the last used row and column, N5.
				Assert.Equal( "N5", KeyFrom( grid, 0, 0, Keys.Control | Keys.End ) );

				// The current cell stays at B2 while two Shift+Right presses grow the selection to
				// B2:D2.
				Assert.Equal( "B2", KeyFrom( grid, 1, 1, Keys.Shift | Keys.Right, Keys.Shift | Keys.Right ) );
				Assert.Equal( 3, grid.SelectedCells.Count );
				Assert.True( grid[1, 1].Selected && grid[2, 1].Selected && grid[3, 1].Selected );
				// The grid's private columnIndices map must list the three selected columns 1 to
				// 3.
				Assert.Equal( new[] { 1, 2, 3 }, Ui.Get<Dictionary<int, int>>( grid, "columnIndices" ).Keys.OrderBy( i => i ) );
			}
		}

		[Fact]
		public void AltEnterInTheEditorMakesALineBreak()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid.CurrentCell = grid[1, 1];
				TextBox editor = Edit( grid, "ab" );
				// Alt+Enter is previewed first, then sent as the key-down message Windows uses
				// when Alt is held. The grid must report that message as handled.
				Ui.Call( editor, "OnPreviewKeyDown", new PreviewKeyDownEventArgs( Keys.Alt | Keys.Return ) );
				object[] message = { Message.Create( editor.Handle, 0x104, (System.IntPtr)(int)Keys.Return, System.IntPtr.Zero ) };
				Assert.True( (bool)Ui.Call( grid, "ProcessKeyPreview", message ) );
				// Text typed after the break goes to the caret, giving "ab", CRLF, "cd".
				editor.SelectedText = "cd";
				grid.EndEdit();
				Assert.Equal( "ab\r\ncd", grid[1, 1].Value );
			}
		}

		[Fact]
		public void CtrlEnterFillsTheSelectedCellsAsOneUndo()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				Ui.Select( grid, 4, 0, 4, 2 );
				TextBox editor = Edit( grid, "fill" );
				Ui.Call( editor, "OnPreviewKeyDown", new PreviewKeyDownEventArgs( Keys.Control | Keys.Return ) );
				grid.EndEdit();
				// Substring(2) drops the "a1" prefix, so each row shows only columns B to E.
				Assert.Equal( new[] { ",,,,fill", ",,,,fill", ",,,,fill" }, Ui.Rows( grid, 5, 3 ).Select( r => r.Substring( 2 ) ) );
				Ui.Get<ToolStripMenuItem>( form, "元に戻すToolStripMenuItem" ).PerformClick();
				// One undo must clear all three filled cells.
				Assert.Equal( new[] { "a1,,,,", "a2,,,,", "a3,,,," }, Ui.Rows( grid, 5, 3 ) );
			}
		}

		[Fact]
		public void OnlyAKeyPressBeginsAnEditNotTheKeyUpOfAMenuLetter()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid.CurrentCell = grid[2, 2];
				// A key-up of F alone must not begin an edit.
				Ui.Call( grid, "ProcessKeyEventArgs", new object[] { Message.Create( grid.Handle, 0x101, (System.IntPtr)(int)Keys.F, System.IntPtr.Zero ) } );
				Assert.False( grid.IsCurrentCellInEditMode );
				// A key-down of the same key does begin one.
				Ui.Call( grid, "ProcessKeyEventArgs", new object[] { Message.Create( grid.Handle, 0x100, (System.IntPtr)(int)Keys.F, System.IntPtr.Zero ) } );
				Assert.True( grid.IsCurrentCellInEditMode );
			}
		}

		[Fact]
		public void EscapeCancelsTheEditAndTheArrowKeysGoOn()
		{
			using ( Form1 form = NewForm() )
			{
				DataGridViewSimple grid = Ui.Grid( form );
				grid.CurrentCell = grid[1, 3];
				Edit( grid, "zz" );
				Ui.Call( grid, "ProcessDataGridViewKey", new KeyEventArgs( Keys.Escape ) );
				Assert.False( grid.IsCurrentCellInEditMode );
				// Escape drops the typed "zz", and the cell stays empty.
				Assert.True( string.IsNullOrEmpty( (string)grid[1, 3].Value ) );
				// textBox1 showed the cell's text in the Ctrl+D test, so it must be empty here as
				// well.
				Assert.Equal( "", Ui.Get<TextBox>( form, "textBox1" ).Text );
				// After the cancel, Down still moves from B4 to B5.
				Assert.Equal( "B5", KeyFrom( grid, 1, 3, Keys.Down ) );
			}
		}
	}
}
