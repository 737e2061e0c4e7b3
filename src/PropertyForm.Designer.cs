namespace CsvEditor
{
	partial class PropertyForm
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
			this.encodeComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.delimiterComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.encloseComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 12, 15 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 77, 12 );
			this.label1.TabIndex = 0;
			this.label1.Text = "文字コード(&E):";
			// 
			// encodeComboBox
			// 
			this.encodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.encodeComboBox.FormattingEnabled = true;
			this.encodeComboBox.Items.AddRange( new object[] {
			"Shift-JIS",
			"EUC-JP",
			"ISO-2022-JP",
			"UTF-8",
			"UTF-16 (Unicode)",
			"UTF-16 BigEndian",
			"UTF-7"} );
			this.encodeComboBox.Location = new System.Drawing.Point( 95, 12 );
			this.encodeComboBox.Name = "encodeComboBox";
			this.encodeComboBox.Size = new System.Drawing.Size( 145, 20 );
			this.encodeComboBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 12, 41 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 77, 12 );
			this.label2.TabIndex = 2;
			this.label2.Text = "区切り文字(&D):";
			// 
			// delimiterComboBox
			// 
			this.delimiterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.delimiterComboBox.FormattingEnabled = true;
			this.delimiterComboBox.Items.AddRange( new object[] {
			"カンマ",
			"タブ"} );
			this.delimiterComboBox.Location = new System.Drawing.Point( 95, 38 );
			this.delimiterComboBox.Name = "delimiterComboBox";
			this.delimiterComboBox.Size = new System.Drawing.Size( 145, 20 );
			this.delimiterComboBox.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 12, 67 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 77, 12 );
			this.label3.TabIndex = 4;
			this.label3.Text = "セルの囲み(&Q):";
			// 
			// encloseComboBox
			// 
			this.encloseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.encloseComboBox.FormattingEnabled = true;
			this.encloseComboBox.Items.AddRange( new object[] {
			"自動",
			"数値以外",
			"すべて"} );
			this.encloseComboBox.Location = new System.Drawing.Point( 95, 64 );
			this.encloseComboBox.Name = "encloseComboBox";
			this.encloseComboBox.Size = new System.Drawing.Size( 145, 20 );
			this.encloseComboBox.TabIndex = 5;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point( 84, 98 );
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size( 75, 23 );
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler( this.okButton_Click );
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point( 165, 98 );
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// PropertyForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size( 252, 133 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.encodeComboBox );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.delimiterComboBox );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.encloseComboBox );
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.cancelButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "出力設定";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox encodeComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox delimiterComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox encloseComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
