/*
 * Dialog that picks how cells move on an insert. It is owned by the main form. Canceled tells
 * whether it closed through OK, and ShiftType maps the checked radio button to a Shift value.
 */
using System.Windows.Forms;

namespace CsvEditor
{
	public partial class InsertForm : Form
	{
		public enum Shift
		{
			Right,
			Down,
			Row,
			Column,
		}

		public InsertForm( Form1 mainForm )
		{
			InitializeComponent();
			Owner = mainForm;
		}

		public PageInfo Page { get; set; }

		/// <summary>
		/// Only OK sets DialogResult.OK; キャンセル and closing the window give Cancel.
		/// </summary>
		public bool Canceled
		{
			get
			{
				return DialogResult != DialogResult.OK;
			}
		}

		public Shift ShiftType
		{
			get
			{
				if ( rightRadioButton.Checked ) return Shift.Right;
				if ( downRadioButton.Checked ) return Shift.Down;
				if ( rowRadioButton.Checked ) return Shift.Row;
				// Column is the fallback: it is returned whenever none of the other three buttons
				// is checked.
				return Shift.Column;
			}
		}
	}
}
