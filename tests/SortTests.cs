using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace CsvEditor.Tests
{
	public class SortTests
	{
		static readonly string[] Sheet = { "一覧,,", "name,qty,note", "pear,10,x", "apple,9,", "banana,100,y", "Apple,,z", "cherry,9,w" };

		/// <summary>
		/// Sorts the sheet from B3 with the menu item, checks that the grid still paints, and that
		/// one undo gives the sheet back; returns the sorted rows.
		/// </summary>
		static string[] Sort( string menuItem )
		{
			using ( Form1 form = new Form1( new string[0] ) )
			{
				form.Show();
				DataGridViewSimple grid = Ui.Grid( form );
				grid.Focus();
				Ui.Fill( grid, Sheet );
				grid.CurrentCell = grid[1, 2];
				Ui.Get<ToolStripMenuItem>( form, menuItem ).PerformClick();
				string[] sorted = Ui.Rows( grid, 3, 8 );
				using ( Bitmap bitmap = new Bitmap( grid.Width, grid.Height ) )
					grid.DrawToBitmap( bitmap, new Rectangle( Point.Empty, grid.Size ) );

				Ui.Get<ToolStripMenuItem>( form, "元に戻すToolStripMenuItem" ).PerformClick();
				Assert.Equal( Sheet, Ui.Rows( grid, 3, 7 ) );
				return sorted;
			}
		}

		[Fact]
		public void SortingKeepsTheRowsAboveAndPutsEmptyKeysLastInTheirOrder()
		{
			Assert.Equal( new[] { "一覧,,", "name,qty,note", "pear,10,x", "banana,100,y", "apple,9,", "cherry,9,w", "Apple,,z", ",," },
				Sort( "昇順に並び替えToolStripMenuItem" ) );
			Assert.Equal( new[] { "一覧,,", "name,qty,note", "apple,9,", "cherry,9,w", "banana,100,y", "pear,10,x", "Apple,,z", ",," },
				Sort( "降順に並び替えToolStripMenuItem" ) );
		}
	}
}
