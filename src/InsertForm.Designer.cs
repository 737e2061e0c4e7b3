namespace CsvEditor
{
	partial class InsertForm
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
			this.rightRadioButton = new System.Windows.Forms.RadioButton();
			this.downRadioButton = new System.Windows.Forms.RadioButton();
			this.rowRadioButton = new System.Windows.Forms.RadioButton();
			this.columnRadioButton = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rightRadioButton
			// 
			this.rightRadioButton.AutoSize = true;
			this.rightRadioButton.Checked = true;
			this.rightRadioButton.Location = new System.Drawing.Point( 14, 12 );
			this.rightRadioButton.Name = "rightRadioButton";
			this.rightRadioButton.Size = new System.Drawing.Size( 125, 16 );
			this.rightRadioButton.TabIndex = 0;
			this.rightRadioButton.TabStop = true;
			this.rightRadioButton.Text = "右方向にシフト(&I)";
			this.rightRadioButton.UseVisualStyleBackColor = true;
			// 
			// downRadioButton
			// 
			this.downRadioButton.AutoSize = true;
			this.downRadioButton.Location = new System.Drawing.Point( 14, 34 );
			this.downRadioButton.Name = "downRadioButton";
			this.downRadioButton.Size = new System.Drawing.Size( 125, 16 );
			this.downRadioButton.TabIndex = 1;
			this.downRadioButton.Text = "下方向にシフト(&D)";
			this.downRadioButton.UseVisualStyleBackColor = true;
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
			// InsertForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size( 196, 143 );
			this.Controls.Add( this.rightRadioButton );
			this.Controls.Add( this.downRadioButton );
			this.Controls.Add( this.rowRadioButton );
			this.Controls.Add( this.columnRadioButton );
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.cancelButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "セルの挿入";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.RadioButton rightRadioButton;
		private System.Windows.Forms.RadioButton downRadioButton;
		private System.Windows.Forms.RadioButton rowRadioButton;
		private System.Windows.Forms.RadioButton columnRadioButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
