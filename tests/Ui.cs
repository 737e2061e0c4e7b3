using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace CsvEditor.Tests
{
	/// <summary>
	/// Reaches Form1's private members the way its menus and dialogs do.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Call( object target, string method, params object[] args )
		{
			return target.GetType().GetMethods( All ).First( m => m.Name == method && m.GetParameters().Length == args.Length ).Invoke( target, args );
		}

		public static T Get<T>( object target, string member )
		{
			FieldInfo field = target.GetType().GetField( member, All );
			return (T)( field != null ? field.GetValue( target ) : target.GetType().GetProperty( member, All ).GetValue( target ) );
		}

		public static DataGridViewSimple Grid( Form1 form )
		{
			return Get<DataGridViewSimple>( form, "CurrentDataGrid" );
		}

		public static PageInfo Page( Form1 form )
		{
			return Get<PageInfo>( form, "CurrentPage" );
		}

		/// <summary>
		/// Clicks a menu item; a modal dialog it opens is answered by a timer once it is shown.
		/// </summary>
		public static void Click<T>( Form1 form, string menuItem, Action<T> answer ) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += ( s, e ) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault( f => f.Visible );
				if ( dialog == null ) return;
				timer.Stop();
				answer( dialog );
			};
			timer.Start();
			Get<ToolStripMenuItem>( form, menuItem ).PerformClick();
			timer.Dispose();
		}

		public static void Check( Form dialog, string radioButton )
		{
			Get<RadioButton>( dialog, radioButton ).Checked = true;
		}

		public static void Press( Form dialog, string button )
		{
			Get<Button>( dialog, button ).PerformClick();
		}

		/// <summary>
		/// The values of the grid's top-left block row by row, as "a,b,c" lines; a null cell is empty.
		/// </summary>
		public static string[] Rows( DataGridView grid, int columns, int rows )
		{
			return Enumerable.Range( 0, rows ).Select( r => string.Join( ",",
				Enumerable.Range( 0, columns ).Select( c => (string)grid[c, r].Value ) ) ).ToArray();
		}

		public static void Fill( DataGridView grid, params string[] rows )
		{
			for ( int r = 0; r < rows.Length; ++r )
			{
				string[] values = rows[r].Split( ',' );
				for ( int c = 0; c < values.Length; ++c ) grid[c, r].Value = values[c] == "" ? null : values[c];
			}
		}

		public static void Select( DataGridView grid, int column, int row, int lastColumn, int lastRow )
		{
			grid.CurrentCell = grid[column, row];
			grid.ClearSelection();
			for ( int c = column; c <= lastColumn; ++c )
				for ( int r = row; r <= lastRow; ++r ) grid[c, r].Selected = true;
		}
	}
}
