/*
 * Dialog that picks how cells move on a delete. It is owned by the main form. Canceled tells
 * whether it closed through OK, and ShiftType maps the checked radio button to a Shift value.
 */
using System.Windows.Forms;

namespace CsvEditor
{
	public partial class DeleteForm : Form
	{
		public enum Shift
		{
			Left,
			Up,
			Row,
			Column,
		}

		public DeleteForm( Form1 mainForm )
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
				if ( leftRadioButton.Checked ) return Shift.Left;
				if ( upRadioButton.Checked ) return Shift.Up;
				if ( rowRadioButton.Checked ) return Shift.Row;
				// Column is the fallback: it is returned whenever none of the other three buttons
				// is checked.
				return Shift.Column;
			}
		}
	}
}
