using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// The small window shown while the program starts: the title and a status line. It runs on
	/// the main thread, so SetStatus pumps messages itself to keep it painted until
	/// Application.Run starts.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private static SplashScreen splashForm = null;

		/// <summary>
		/// The splash window while it is open, otherwise null.
		/// </summary>
		public static SplashScreen SplashForm
		{
			get { return splashForm; }
		}

		private System.Windows.Forms.Panel pnlBorder;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblStatus;
		private System.ComponentModel.Container components = null;

		public SplashScreen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the splash window; does nothing if it is already open.
		/// </summary>
		public static void ShowSplashScreen()
		{
			if (splashForm != null)
			{
				return;
			}
			splashForm = new SplashScreen();
			splashForm.Show();
			splashForm.Refresh();
			Application.DoEvents();
		}

		/// <summary>
		/// Shows text as the status line. Ignored when the splash is not open.
		/// </summary>
		public static void SetStatus(string newStatus)
		{
			if (splashForm == null)
			{
				return;
			}
			splashForm.lblStatus.Text = newStatus;
			splashForm.lblStatus.Refresh();
			Application.DoEvents();
		}

		/// <summary>
		/// Closes the splash window and forgets it. Ignored when it is not open.
		/// </summary>
		public static void CloseForm()
		{
			if (splashForm == null)
			{
				return;
			}
			SplashScreen closing = splashForm;
			splashForm = null;
			closing.Close();
			closing.Dispose();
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
			this.pnlBorder = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pnlBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBorder
			// 
			this.pnlBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBorder.Controls.Add(this.lblStatus);
			this.pnlBorder.Controls.Add(this.lblTitle);
			this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBorder.Location = new System.Drawing.Point(0, 0);
			this.pnlBorder.Name = "pnlBorder";
			this.pnlBorder.Size = new System.Drawing.Size(360, 140);
			this.pnlBorder.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(8, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(342, 48);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Grandmommy\'s Finger Painter";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(8, 96);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(342, 24);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "Starting...";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplashScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(360, 140);
			this.ControlBox = false;
			this.Controls.Add(this.pnlBorder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Grandmommy\'s Finger Painter";
			this.pnlBorder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
