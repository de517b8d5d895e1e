/*
 * Shows the program's title and one of two registration messages, chosen by the flag passed to the
 * constructor. Because btnOK is both the accept and cancel button, Enter and Esc close the dialog
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Help > About: the program's name and whether this copy is registered.
	/// </summary>
	public class about : System.Windows.Forms.Form
	{
		private bool isRegistered;

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblRegistered;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// registered is the stored settings' allowDefault, which only an accepted licence sets.
		/// </summary>
		public about(bool registered)
		{
			// Must run first, because lblRegistered is null until InitializeComponent creates it.
			InitializeComponent();

			isRegistered = registered;
			// True gives the registered line; false gives the line that points the user to Help,
			// Register.
			if (isRegistered)
			{
				lblRegistered.Text = "This copy is registered.";
			}
			else
			{
				lblRegistered.Text = "This copy is not registered. Click Help and then click Register.";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblRegistered = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(296, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Grandmommy\'s Finger Painter";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRegistered
			// 
			this.lblRegistered.Location = new System.Drawing.Point(16, 56);
			this.lblRegistered.Name = "lblRegistered";
			this.lblRegistered.Size = new System.Drawing.Size(296, 40);
			this.lblRegistered.TabIndex = 1;
			this.lblRegistered.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(127, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// about
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(328, 140);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblRegistered);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "about";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Grandmommy\'s Finger Painter";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
