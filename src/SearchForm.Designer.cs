namespace CsvEditor
{
	partial class SearchForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.distinguishUpperLowerCheckBox = new System.Windows.Forms.CheckBox();
			this.completeMatchCheckBox = new System.Windows.Forms.CheckBox();
			this.loopTopCheckBox = new System.Windows.Forms.CheckBox();
			this.searchNextButton = new System.Windows.Forms.Button();
			this.searchPrevButton = new System.Windows.Forms.Button();
			this.replaceButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 12, 15 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 95, 12 );
			this.label1.TabIndex = 0;
			this.label1.Text = "検索する文字列(&N):";
			// 
			// searchTextBox
			// 
			this.searchTextBox.Location = new System.Drawing.Point( 120, 12 );
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size( 200, 19 );
			this.searchTextBox.TabIndex = 1;
			// 
			// distinguishUpperLowerCheckBox
			// 
			this.distinguishUpperLowerCheckBox.AutoSize = true;
			this.distinguishUpperLowerCheckBox.Location = new System.Drawing.Point( 14, 45 );
			this.distinguishUpperLowerCheckBox.Name = "distinguishUpperLowerCheckBox";
			this.distinguishUpperLowerCheckBox.Size = new System.Drawing.Size( 180, 16 );
			this.distinguishUpperLowerCheckBox.TabIndex = 2;
			this.distinguishUpperLowerCheckBox.Text = "大文字と小文字を区別する(&C)";
			this.distinguishUpperLowerCheckBox.UseVisualStyleBackColor = true;
			// 
			// completeMatchCheckBox
			// 
			this.completeMatchCheckBox.AutoSize = true;
			this.completeMatchCheckBox.Location = new System.Drawing.Point( 14, 67 );
			this.completeMatchCheckBox.Name = "completeMatchCheckBox";
			this.completeMatchCheckBox.Size = new System.Drawing.Size( 168, 16 );
			this.completeMatchCheckBox.TabIndex = 3;
			this.completeMatchCheckBox.Text = "完全に一致するものだけ(&W)";
			this.completeMatchCheckBox.UseVisualStyleBackColor = true;
			// 
			// loopTopCheckBox
			// 
			this.loopTopCheckBox.AutoSize = true;
			this.loopTopCheckBox.Location = new System.Drawing.Point( 14, 89 );
			this.loopTopCheckBox.Name = "loopTopCheckBox";
			this.loopTopCheckBox.Size = new System.Drawing.Size( 204, 16 );
			this.loopTopCheckBox.TabIndex = 4;
			this.loopTopCheckBox.Text = "最後まで検索したら先頭に戻る(&L)";
			this.loopTopCheckBox.UseVisualStyleBackColor = true;
			// 
			// searchNextButton
			// 
			this.searchNextButton.Location = new System.Drawing.Point( 332, 10 );
			this.searchNextButton.Name = "searchNextButton";
			this.searchNextButton.Size = new System.Drawing.Size( 90, 23 );
			this.searchNextButton.TabIndex = 5;
			this.searchNextButton.Text = "次を検索(&F)";
			this.searchNextButton.UseVisualStyleBackColor = true;
			this.searchNextButton.Click += new System.EventHandler( this.searchNextButton_Click );
			// 
			// searchPrevButton
			// 
			this.searchPrevButton.Location = new System.Drawing.Point( 332, 39 );
			this.searchPrevButton.Name = "searchPrevButton";
			this.searchPrevButton.Size = new System.Drawing.Size( 90, 23 );
			this.searchPrevButton.TabIndex = 6;
			this.searchPrevButton.Text = "前を検索(&B)";
			this.searchPrevButton.UseVisualStyleBackColor = true;
			this.searchPrevButton.Click += new System.EventHandler( this.searchPrevButton_Click );
			// 
			// replaceButton
			// 
			this.replaceButton.Location = new System.Drawing.Point( 332, 68 );
			this.replaceButton.Name = "replaceButton";
			this.replaceButton.Size = new System.Drawing.Size( 90, 23 );
			this.replaceButton.TabIndex = 7;
			this.replaceButton.Text = "置換(&R)...";
			this.replaceButton.UseVisualStyleBackColor = true;
			this.replaceButton.Click += new System.EventHandler( this.replaceButton_Click );
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point( 332, 97 );
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size( 90, 23 );
			this.closeButton.TabIndex = 8;
			this.closeButton.Text = "閉じる";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler( this.closeButton_Click );
			// 
			// SearchForm
			// 
			this.AcceptButton = this.searchNextButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size( 434, 132 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.searchTextBox );
			this.Controls.Add( this.distinguishUpperLowerCheckBox );
			this.Controls.Add( this.completeMatchCheckBox );
			this.Controls.Add( this.loopTopCheckBox );
			this.Controls.Add( this.searchNextButton );
			this.Controls.Add( this.searchPrevButton );
			this.Controls.Add( this.replaceButton );
			this.Controls.Add( this.closeButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchForm";
			this.ShowInTaskbar = false;
			this.Text = "検索";
			this.Load += new System.EventHandler( this.SearchForm_Load );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.SearchForm_FormClosing );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox searchTextBox;
		private System.Windows.Forms.CheckBox distinguishUpperLowerCheckBox;
		private System.Windows.Forms.CheckBox completeMatchCheckBox;
		private System.Windows.Forms.CheckBox loopTopCheckBox;
		private System.Windows.Forms.Button searchNextButton;
		private System.Windows.Forms.Button searchPrevButton;
		private System.Windows.Forms.Button replaceButton;
		private System.Windows.Forms.Button closeButton;
	}
}
