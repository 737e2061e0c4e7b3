namespace CsvEditor
{
	partial class ReplaceForm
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
			this.label2 = new System.Windows.Forms.Label();
			this.replaceTextBox = new System.Windows.Forms.TextBox();
			this.distinguishUpperLowerCheckBox = new System.Windows.Forms.CheckBox();
			this.completeMatchCheckBox = new System.Windows.Forms.CheckBox();
			this.loopTopCheckBox = new System.Windows.Forms.CheckBox();
			this.searchNextButton = new System.Windows.Forms.Button();
			this.replaceButton = new System.Windows.Forms.Button();
			this.replaceAllButton = new System.Windows.Forms.Button();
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
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 12, 42 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 95, 12 );
			this.label2.TabIndex = 2;
			this.label2.Text = "置換後の文字列(&P):";
			// 
			// replaceTextBox
			// 
			this.replaceTextBox.Location = new System.Drawing.Point( 120, 39 );
			this.replaceTextBox.Name = "replaceTextBox";
			this.replaceTextBox.Size = new System.Drawing.Size( 200, 19 );
			this.replaceTextBox.TabIndex = 3;
			// 
			// distinguishUpperLowerCheckBox
			// 
			this.distinguishUpperLowerCheckBox.AutoSize = true;
			this.distinguishUpperLowerCheckBox.Location = new System.Drawing.Point( 14, 72 );
			this.distinguishUpperLowerCheckBox.Name = "distinguishUpperLowerCheckBox";
			this.distinguishUpperLowerCheckBox.Size = new System.Drawing.Size( 180, 16 );
			this.distinguishUpperLowerCheckBox.TabIndex = 4;
			this.distinguishUpperLowerCheckBox.Text = "大文字と小文字を区別する(&C)";
			this.distinguishUpperLowerCheckBox.UseVisualStyleBackColor = true;
			// 
			// completeMatchCheckBox
			// 
			this.completeMatchCheckBox.AutoSize = true;
			this.completeMatchCheckBox.Location = new System.Drawing.Point( 14, 94 );
			this.completeMatchCheckBox.Name = "completeMatchCheckBox";
			this.completeMatchCheckBox.Size = new System.Drawing.Size( 168, 16 );
			this.completeMatchCheckBox.TabIndex = 5;
			this.completeMatchCheckBox.Text = "完全に一致するものだけ(&W)";
			this.completeMatchCheckBox.UseVisualStyleBackColor = true;
			// 
			// loopTopCheckBox
			// 
			this.loopTopCheckBox.AutoSize = true;
			this.loopTopCheckBox.Location = new System.Drawing.Point( 14, 116 );
			this.loopTopCheckBox.Name = "loopTopCheckBox";
			this.loopTopCheckBox.Size = new System.Drawing.Size( 204, 16 );
			this.loopTopCheckBox.TabIndex = 6;
			this.loopTopCheckBox.Text = "最後まで検索したら先頭に戻る(&L)";
			this.loopTopCheckBox.UseVisualStyleBackColor = true;
			// 
			// searchNextButton
			// 
			this.searchNextButton.Location = new System.Drawing.Point( 332, 10 );
			this.searchNextButton.Name = "searchNextButton";
			this.searchNextButton.Size = new System.Drawing.Size( 90, 23 );
			this.searchNextButton.TabIndex = 7;
			this.searchNextButton.Text = "次を検索(&F)";
			this.searchNextButton.UseVisualStyleBackColor = true;
			this.searchNextButton.Click += new System.EventHandler( this.searchNextButton_Click );
			// 
			// replaceButton
			// 
			this.replaceButton.Location = new System.Drawing.Point( 332, 39 );
			this.replaceButton.Name = "replaceButton";
			this.replaceButton.Size = new System.Drawing.Size( 90, 23 );
			this.replaceButton.TabIndex = 8;
			this.replaceButton.Text = "置換(&R)";
			this.replaceButton.UseVisualStyleBackColor = true;
			this.replaceButton.Click += new System.EventHandler( this.replaceButton_Click );
			// 
			// replaceAllButton
			// 
			this.replaceAllButton.Location = new System.Drawing.Point( 332, 68 );
			this.replaceAllButton.Name = "replaceAllButton";
			this.replaceAllButton.Size = new System.Drawing.Size( 90, 23 );
			this.replaceAllButton.TabIndex = 9;
			this.replaceAllButton.Text = "すべて置換(&A)";
			this.replaceAllButton.UseVisualStyleBackColor = true;
			this.replaceAllButton.Click += new System.EventHandler( this.replaceAllButton_Click );
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point( 332, 97 );
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size( 90, 23 );
			this.closeButton.TabIndex = 10;
			this.closeButton.Text = "閉じる";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler( this.closeButton_Click );
			// 
			// ReplaceForm
			// 
			this.AcceptButton = this.searchNextButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size( 434, 142 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.searchTextBox );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.replaceTextBox );
			this.Controls.Add( this.distinguishUpperLowerCheckBox );
			this.Controls.Add( this.completeMatchCheckBox );
			this.Controls.Add( this.loopTopCheckBox );
			this.Controls.Add( this.searchNextButton );
			this.Controls.Add( this.replaceButton );
			this.Controls.Add( this.replaceAllButton );
			this.Controls.Add( this.closeButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReplaceForm";
			this.ShowInTaskbar = false;
			this.Text = "置換";
			this.Load += new System.EventHandler( this.ReplaceForm_Load );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ReplaceForm_FormClosing );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox searchTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox replaceTextBox;
		private System.Windows.Forms.CheckBox distinguishUpperLowerCheckBox;
		private System.Windows.Forms.CheckBox completeMatchCheckBox;
		private System.Windows.Forms.CheckBox loopTopCheckBox;
		private System.Windows.Forms.Button searchNextButton;
		private System.Windows.Forms.Button replaceButton;
		private System.Windows.Forms.Button replaceAllButton;
		private System.Windows.Forms.Button closeButton;
	}
}
