using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Licensing;

namespace PainterBeta
{
	/// <summary>
	/// Help > Register, also opened when the trial has expired. Asks for a licence key and passes
	/// it to the licence server.
	/// </summary>
	public class Register : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public Register()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The key as typed, without surrounding spaces.
		/// </summary>
		public string Key
		{
			get { return txtKey.Text.Trim(); }
		}

		/// <summary>
		/// Shows the key form. True only when the user clicks OK and the licence server accepts
		/// the key; a refused key is reported to the user. Cancel returns false without asking
		/// the server.
		/// </summary>
		public static bool CheckLicense()
		{
			bool accepted = false;
			string key = null;
			using (Register reg = new Register())
			{
				if (reg.ShowDialog() == DialogResult.OK)
				{
					key = reg.Key;
				}
			}
			if (key != null)
			{
				accepted = LicenseServer.CheckKey(key);
				if (!accepted)
				{
					Message msg = new Message();
					msg.Setup("Sorry, that licence key was not accepted. This copy is still not registered.", false);
					msg.ShowDialog();
					msg.Dispose();
				}
			}
			return accepted;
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
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(16, 16);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(296, 32);
			this.lblKey.TabIndex = 0;
			this.lblKey.Text = "Type your licence key for Grandmommy\'s Finger Painter, then click OK.";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(16, 56);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(296, 20);
			this.txtKey.TabIndex = 1;
			this.txtKey.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(152, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// Register
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 132);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.lblKey);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Register";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register Grandmommy\'s Finger Painter";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
