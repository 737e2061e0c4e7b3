/*
 * Drives a typed edit, a Ctrl+D fill-down and a paste through Form1's grid and menus, then checks
 * the cells and the page's changed flag. The first two tests also check that one Undo click takes
 * the edit back.
 */
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class EditTests
	{
		static void Undo( Form1 form )
		{
			Ui.Get<ToolStripMenuItem>( form, "元に戻すToolStripMenuItem" ).PerformClick();
		}

		[Fact]
		public void TheFirstEditInACellIsRecordedAndMarksThePageChanged()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				grid.Focus();
				grid.CurrentCell = grid[1, 1];
				grid.BeginEdit( false );
				grid.EditingControl.Text = "5";
				grid.EndEdit();
				Assert.Equal( "5", grid[1, 1].Value );
				Assert.True( Ui.Page( form ).Changed );
				// A new page starts blank, so undoing the only edit leaves the cell null again.
				Undo( form );
				Assert.Null( grid[1, 1].Value );
			}
		}

		[Fact]
		public void CtrlDCopiesTheCellAboveAsOneUndoEntry()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				grid.Focus();
				Ui.Fill( grid, "top" );
				grid.CurrentCell = grid[0, 1];
				// The grid handler is private, so it is called directly with the key combination.
				Ui.Call( form, "dataGridView1_KeyDown", grid, new KeyEventArgs( Keys.Control | Keys.D ) );
				Assert.Equal( "top", grid[0, 1].Value );
				Assert.Equal( "top", Ui.Get<TextBox>( form, "textBox1" ).Text );
				Undo( form );
				Assert.Null( grid[0, 1].Value );
			}
		}

		[Fact]
		public void PastingTextThatEndsInALineBreakLeavesTheRowBelow()
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				Ui.Fill( grid, "x,y,z", "p,q,r" );
				Ui.Select( grid, 1, 0, 1, 0 );
				// The trailing line break ends the only line and adds no empty second line. So a
				// and b land in B1 and C1, and row 2 keeps p,q,r.
				Clipboard.SetText( "a\tb\r\n" );
				Ui.Get<ToolStripMenuItem>( form, "貼り付けToolStripMenuItem" ).PerformClick();
				Assert.Equal( new[] { "x,a,b", "p,q,r" }, Ui.Rows( grid, 3, 2 ) );
			}
		}
	}
}
