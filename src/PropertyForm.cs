using System;
using System.Text;
using System.Windows.Forms;

namespace CsvEditor
{
	public partial class PropertyForm : Form
	{
		// encodeComboBox and delimiterComboBox list their items in this order.
		private Encoding[] encodings = { Encoding.GetEncoding( "shift-jis" ), Encoding.GetEncoding( "euc-jp" ), Encoding.GetEncoding( "iso-2022-jp" ),
			Encoding.UTF8, Encoding.Unicode, Encoding.BigEndianUnicode, Encoding.UTF7 };
		private string[] delimiters = { ",", "\t" };
		private PageInfo page;

		public PropertyForm( Form1 mainForm )
		{
			InitializeComponent();
			Owner = mainForm;
		}

		/// <summary>
		/// Setting the page shows its file settings; OK writes the choices back to it.
		/// </summary>
		public PageInfo Page
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
				encodeComboBox.SelectedIndex = Array.FindIndex( encodings, encoding => encoding.CodePage == page.fileEncode.CodePage );
				delimiterComboBox.SelectedIndex = Array.IndexOf( delimiters, page.fileDelimiter );
				encloseComboBox.SelectedIndex = (int)page.cellEncloseType;
			}
		}

		private void okButton_Click( object sender, EventArgs e )
		{
			page.fileEncode = encodings[encodeComboBox.SelectedIndex];
			page.fileDelimiter = delimiters[delimiterComboBox.SelectedIndex];
			page.cellEncloseType = (CellEncloseType)encloseComboBox.SelectedIndex;
		}
	}
}
