/*
 * Works like the replace dialog but has no replacement string. Load copies the SearchInfo options
 * into the checkboxes. Each button writes the controls back through ApplySearchInfo, then asks the
 * main form to search forward or backward or to open the replace dialog.
 */
using System;
using System.Windows.Forms;

namespace CsvEditor
{
	public partial class SearchForm : Form
	{
		private Form1 mainForm;

		public SearchForm( Form1 mainForm )
		{
			InitializeComponent();
			this.mainForm = mainForm;
			Owner = mainForm;
		}

		public string SearchText
		{
			get
			{
				return searchTextBox.Text;
			}
			set
			{
				searchTextBox.Text = value;
			}
		}

		/// <summary>
		/// Form1 may replace its SearchInfo, so it is read from the form each time.
		/// </summary>
		private void SearchForm_Load( object sender, EventArgs e )
		{
			distinguishUpperLowerCheckBox.Checked = mainForm.SearchInfo.DistinguishUpperLower;
			completeMatchCheckBox.Checked = mainForm.SearchInfo.CompleteMatch;
			loopTopCheckBox.Checked = mainForm.SearchInfo.LoopTop;
		}

		/// <summary>
		/// ReplaceText is not touched, so a replacement string entered in the replace dialog
		/// survives searches made from here.
		/// </summary>
		private void ApplySearchInfo()
		{
			mainForm.SearchInfo.Text = searchTextBox.Text;
			mainForm.SearchInfo.DistinguishUpperLower = distinguishUpperLowerCheckBox.Checked;
			mainForm.SearchInfo.CompleteMatch = completeMatchCheckBox.Checked;
			mainForm.SearchInfo.LoopTop = loopTopCheckBox.Checked;
		}

		private void searchNextButton_Click( object sender, EventArgs e )
		{
			ApplySearchInfo();
			mainForm.SearchNext();
		}

		private void searchPrevButton_Click( object sender, EventArgs e )
		{
			ApplySearchInfo();
			mainForm.SearchPrev();
		}

		/// <summary>
		/// Settings are written first so the replace dialog, which loads from SearchInfo, shows the
		/// same options; the search text is handed over directly.
		/// </summary>
		private void replaceButton_Click( object sender, EventArgs e )
		{
			ApplySearchInfo();
			mainForm.ShowReplaceForm( SearchText );
		}

		private void closeButton_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void SearchForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// 位置を保存
			mainForm.ApplyConfig( false );
		}
	}
}
