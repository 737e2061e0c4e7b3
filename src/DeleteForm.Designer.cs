namespace CsvEditor
{
	partial class DeleteForm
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
			this.leftRadioButton = new System.Windows.Forms.RadioButton();
			this.upRadioButton = new System.Windows.Forms.RadioButton();
			this.rowRadioButton = new System.Windows.Forms.RadioButton();
			this.columnRadioButton = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// leftRadioButton
			// 
			this.leftRadioButton.AutoSize = true;
			this.leftRadioButton.Checked = true;
			this.leftRadioButton.Location = new System.Drawing.Point( 14, 12 );
			this.leftRadioButton.Name = "leftRadioButton";
			this.leftRadioButton.Size = new System.Drawing.Size( 125, 16 );
			this.leftRadioButton.TabIndex = 0;
			this.leftRadioButton.TabStop = true;
			this.leftRadioButton.Text = "左方向にシフト(&L)";
			this.leftRadioButton.UseVisualStyleBackColor = true;
			// 
			// upRadioButton
			// 
			this.upRadioButton.AutoSize = true;
			this.upRadioButton.Location = new System.Drawing.Point( 14, 34 );
			this.upRadioButton.Name = "upRadioButton";
			this.upRadioButton.Size = new System.Drawing.Size( 125, 16 );
			this.upRadioButton.TabIndex = 1;
			this.upRadioButton.Text = "上方向にシフト(&U)";
			this.upRadioButton.UseVisualStyleBackColor = true;
			// 
			// rowRadioButton
			// 
			this.rowRadioButton.AutoSize = true;
			this.rowRadioButton.Location = new System.Drawing.Point( 14, 56 );
			this.rowRadioButton.Name = "rowRadioButton";
			this.rowRadioButton.Size = new System.Drawing.Size( 83, 16 );
			this.rowRadioButton.TabIndex = 2;
			this.rowRadioButton.Text = "行全体(&R)";
			this.rowRadioButton.UseVisualStyleBackColor = true;
			// 
			// columnRadioButton
			// 
			this.columnRadioButton.AutoSize = true;
			this.columnRadioButton.Location = new System.Drawing.Point( 14, 78 );
			this.columnRadioButton.Name = "columnRadioButton";
			this.columnRadioButton.Size = new System.Drawing.Size( 83, 16 );
			this.columnRadioButton.TabIndex = 3;
			this.columnRadioButton.Text = "列全体(&C)";
			this.columnRadioButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point( 20, 108 );
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size( 75, 23 );
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point( 101, 108 );
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size( 75, 23 );
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// DeleteForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size( 196, 143 );
			this.Controls.Add( this.leftRadioButton );
			this.Controls.Add( this.upRadioButton );
			this.Controls.Add( this.rowRadioButton );
			this.Controls.Add( this.columnRadioButton );
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.cancelButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeleteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "削除";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.RadioButton leftRadioButton;
		private System.Windows.Forms.RadioButton upRadioButton;
		private System.Windows.Forms.RadioButton rowRadioButton;
		private System.Windows.Forms.RadioButton columnRadioButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
