/*
 * Lets the user pick an alpha for one given color. The trackbar's value (0 to 255) drives a label
 * and a preview panel, which paints the color at that alpha over a checkerboard. bgColor starts as
 * the given color and is overwritten only by OK, so Cancel, Escape or the close box leave it
 * untouched for callers reading it after ShowDialog.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Sets how see-through a transparent background is. OK gives bgColor: the color it was
	/// made with, carrying the alpha chosen on the slider (0 see-through to 255 solid).
	/// </summary>
	public class BgColorTransparency : System.Windows.Forms.Form
	{
		// the chosen color, set by OK
		public Color bgColor;
		// the color without the user's alpha
		private Color baseColor;

		private System.Windows.Forms.Label lblHelp;
		private System.Windows.Forms.Label lblClear;
		private System.Windows.Forms.Label lblSolid;
		private System.Windows.Forms.TrackBar trackAlpha;
		private System.Windows.Forms.Label lblAlpha;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components;

		public BgColorTransparency(Color color)
		{
			InitializeComponent();
			baseColor = color;
			bgColor = color;
			// Fills the label and repaints the preview for the slider's starting value, since
			// ValueChanged fires only once the slider moves.
			ShowAlpha();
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
			this.lblHelp = new System.Windows.Forms.Label();
			this.lblClear = new System.Windows.Forms.Label();
			this.lblSolid = new System.Windows.Forms.Label();
			this.trackAlpha = new System.Windows.Forms.TrackBar();
			this.lblAlpha = new System.Windows.Forms.Label();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trackAlpha)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHelp
			// 
			this.lblHelp.Location = new System.Drawing.Point(16, 12);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(320, 32);
			this.lblHelp.TabIndex = 0;
			this.lblHelp.Text = "Slide to choose how much you can see through your background color.";
			// 
			// lblClear
			// 
			this.lblClear.Location = new System.Drawing.Point(16, 52);
			this.lblClear.Name = "lblClear";
			this.lblClear.Size = new System.Drawing.Size(80, 16);
			this.lblClear.TabIndex = 1;
			this.lblClear.Text = "See-through";
			// 
			// lblSolid
			// 
			this.lblSolid.Location = new System.Drawing.Point(168, 52);
			this.lblSolid.Name = "lblSolid";
			this.lblSolid.Size = new System.Drawing.Size(48, 16);
			this.lblSolid.TabIndex = 2;
			this.lblSolid.Text = "Solid";
			this.lblSolid.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// trackAlpha
			// 
			this.trackAlpha.LargeChange = 32;
			this.trackAlpha.Location = new System.Drawing.Point(16, 72);
			this.trackAlpha.Maximum = 255;
			this.trackAlpha.Name = "trackAlpha";
			this.trackAlpha.Size = new System.Drawing.Size(200, 45);
			this.trackAlpha.SmallChange = 8;
			this.trackAlpha.TabIndex = 3;
			this.trackAlpha.TickFrequency = 32;
			this.trackAlpha.ValueChanged += new System.EventHandler(this.trackAlpha_ValueChanged);
			// 
			// lblAlpha
			// 
			this.lblAlpha.Location = new System.Drawing.Point(16, 120);
			this.lblAlpha.Name = "lblAlpha";
			this.lblAlpha.Size = new System.Drawing.Size(200, 16);
			this.lblAlpha.TabIndex = 4;
			// 
			// pnlPreview
			// 
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPreview.Location = new System.Drawing.Point(240, 52);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(96, 84);
			this.pnlPreview.TabIndex = 5;
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(168, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(256, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// BgColorTransparency
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 192);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.pnlPreview);
			this.Controls.Add(this.lblAlpha);
			this.Controls.Add(this.trackAlpha);
			this.Controls.Add(this.lblSolid);
			this.Controls.Add(this.lblClear);
			this.Controls.Add(this.lblHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BgColorTransparency";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "See-Through Background";
			((System.ComponentModel.ISupportInitialize)(this.trackAlpha)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ShowAlpha()
		{
			lblAlpha.Text = "Solid amount: " + trackAlpha.Value + " of 255";
			pnlPreview.Invalidate();
		}

		private void trackAlpha_ValueChanged(object sender, System.EventArgs e)
		{
			ShowAlpha();
		}

		private void pnlPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// a checkerboard under the color shows how much can be seen through it
			Rectangle r = pnlPreview.ClientRectangle;
			using (HatchBrush checks = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Gray, Color.White))
			{
				e.Graphics.FillRectangle(checks, r);
			}
			// FromArgb swaps baseColor's alpha for the slider's and paints over the checks, so 128
			// lets about half the checkerboard through, 0 leaves only the checks and 255 hides
			// them.
			using (SolidBrush b = new SolidBrush(Color.FromArgb(trackAlpha.Value, baseColor)))
			{
				e.Graphics.FillRectangle(b, r);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bgColor = Color.FromArgb(trackAlpha.Value, baseColor);
		}
	}
}
