/*
 * Lets the user edit the main form's shared search settings plus a replacement string, then search
 * or replace. Load copies the current SearchInfo options into the controls. Each action button
 * first writes every control back through ApplySearchInfo, then calls the matching main form
 * method, which does the actual work.
 */
using System;
using System.Windows.Forms;

namespace CsvEditor
{
	public partial class ReplaceForm : Form
	{
		/// <summary>
		/// Holds the shared SearchInfo and carries out every search and replace.
		/// </summary>
		private Form1 mainForm;

		public ReplaceForm( Form1 mainForm )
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
		private void ReplaceForm_Load( object sender, EventArgs e )
		{
			// The search box is left alone here and is filled only through SearchText.
			replaceTextBox.Text = mainForm.SearchInfo.ReplaceText;
			distinguishUpperLowerCheckBox.Checked = mainForm.SearchInfo.DistinguishUpperLower;
			completeMatchCheckBox.Checked = mainForm.SearchInfo.CompleteMatch;
			loopTopCheckBox.Checked = mainForm.SearchInfo.LoopTop;
		}

		private void ApplySearchInfo()
		{
			mainForm.SearchInfo.Text = searchTextBox.Text;
			mainForm.SearchInfo.ReplaceText = replaceTextBox.Text;
			mainForm.SearchInfo.DistinguishUpperLower = distinguishUpperLowerCheckBox.Checked;
			mainForm.SearchInfo.CompleteMatch = completeMatchCheckBox.Checked;
			mainForm.SearchInfo.LoopTop = loopTopCheckBox.Checked;
		}

		private void searchNextButton_Click( object sender, EventArgs e )
		{
			ApplySearchInfo();
			mainForm.SearchNext();
		}

		private void replaceButton_Click( object sender, EventArgs e )
		{
			ApplySearchInfo();
			mainForm.ReplaceCurrentCell();
		}

		private void replaceAllButton_Click( object sender, EventArgs e )
		{
			ApplySearchInfo();
			mainForm.ReplaceAll();
		}

		private void closeButton_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void ReplaceForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// 検索フォームと位置を共有して保存
			mainForm.ApplyConfig( true );
		}
	}
}
