/*
 * Asks what to do with a changed drawing and hands the answer back as the dialog result of
 * whichever button closes it. The question shows only the file's name, not its folder. Enter picks
 * Save (Yes) and Escape picks Keep It Open (Ignore), through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PainterBeta
{
	/// <summary>
	/// Asked when a changed canvas closes. The answer is the dialog result:
	/// Yes saves the changes, No closes without saving, Abort deletes the drawing from disk,
	/// Ignore keeps the canvas open. The close box gives Cancel.
	/// </summary>
	public class SaveDelete : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnNoSave;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnKeepOpen;

		private System.ComponentModel.IContainer components;

		public SaveDelete(string fileName)
		{
			InitializeComponent();
			// FileInfo takes the last part of the path, so a path ending in "pictures\cat.png"
			// shows as "cat.png". The file need not exist, but a null or empty name throws here.
			FileInfo fi = new FileInfo(fileName);
			lblQuestion.Text = "Your drawing " + fi.Name + " has changes. What do you want to do?";
		}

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
			this.btnSave = new System.Windows.Forms.Button();
			this.btnNoSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnKeepOpen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblQuestion.Location = new System.Drawing.Point(16, 16);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(368, 48);
			this.lblQuestion.TabIndex = 0;
			this.lblQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnSave.Location = new System.Drawing.Point(16, 80);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(176, 28);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save My Changes";
			// 
			// btnNoSave
			// 
			this.btnNoSave.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNoSave.Location = new System.Drawing.Point(208, 80);
			this.btnNoSave.Name = "btnNoSave";
			this.btnNoSave.Size = new System.Drawing.Size(176, 28);
			this.btnNoSave.TabIndex = 2;
			this.btnNoSave.Text = "Close Without Saving";
			// 
			// btnDelete
			// 
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnDelete.Location = new System.Drawing.Point(16, 116);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(176, 28);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete This Drawing";
			// 
			// btnKeepOpen
			// 
			this.btnKeepOpen.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.btnKeepOpen.Location = new System.Drawing.Point(208, 116);
			this.btnKeepOpen.Name = "btnKeepOpen";
			this.btnKeepOpen.Size = new System.Drawing.Size(176, 28);
			this.btnKeepOpen.TabIndex = 4;
			this.btnKeepOpen.Text = "Keep It Open";
			// 
			// SaveDelete
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnKeepOpen;
			this.ClientSize = new System.Drawing.Size(400, 160);
			this.Controls.Add(this.btnKeepOpen);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnNoSave);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblQuestion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveDelete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Your Drawing?";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
