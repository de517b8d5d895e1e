/*
 * Asks a paste question and answers only through ShowDialog's result. Paste It and Enter give OK;
 * Don't Paste, Escape and the close box give Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Asks whether to paste the copy just made. OK starts paste mode, Cancel drops the copy.
	/// </summary>
	public class PasteDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components;

		public PasteDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container before the base form, as the other dialogs do.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblQuestion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblQuestion.Location = new System.Drawing.Point(16, 16);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(296, 48);
			this.lblQuestion.TabIndex = 0;
			this.lblQuestion.Text = "Your copy is ready. Do you want to paste it onto your drawing?";
			this.lblQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(96, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 26);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Paste It";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 26);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Don't Paste";
			// 
			// PasteDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 120);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblQuestion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasteDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Paste Your Copy?";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
