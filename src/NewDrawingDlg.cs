/*
 * Collects the settings for a new drawing in a modal dialog. The constructor offers a numbered
 * default name, and the Background Color button edits a swatch panel that itself holds the chosen
 * color. OK copies the trimmed name and both sizes into public fields before the dialog closes
 * with OK, while BgColor and RadioTransparent read their controls directly, so callers read
 * everything from the same instance after ShowDialog. Cancel leaves uName null and both sizes 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Asks for a new drawing: its name, width and height in pixels, background color and
	/// whether the background is solid or transparent. uName stays null unless OK is clicked
	/// with a name typed.
	/// </summary>
	public class NewDrawingDlg : System.Windows.Forms.Form
	{
		// user's answers, filled in by OK
		public string uName;
		public int uWidth;
		public int uHeight;

		/// <summary>
		/// The background color is the one shown in the swatch.
		/// </summary>
		public Color BgColor
		{
			get { return pnlColor.BackColor; }
		}

		public bool RadioTransparent
		{
			get { return radioTransparent.Checked; }
		}

		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.NumericUpDown numHeight;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.GroupBox grpBackground;
		private System.Windows.Forms.RadioButton radioSolid;
		private System.Windows.Forms.RadioButton radioTransparent;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// newDrawingCount is how many NewDrawing files there are already; the name offered is
		/// the next one.
		/// </summary>
		public NewDrawingDlg(int newDrawingCount)
		{
			InitializeComponent();
			// With newDrawingCount 2, the name offered is "NewDrawing3".
			txtName.Text = "NewDrawing" + (newDrawingCount + 1);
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
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblWidth = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.lblHeight = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.btnColor = new System.Windows.Forms.Button();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.grpBackground = new System.Windows.Forms.GroupBox();
			this.radioSolid = new System.Windows.Forms.RadioButton();
			this.radioTransparent = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			this.grpBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// colorDialog
			// 
			this.colorDialog.Color = System.Drawing.Color.White;
			this.colorDialog.FullOpen = true;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 19);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(88, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Drawing name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 16);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblWidth
			// 
			this.lblWidth.Location = new System.Drawing.Point(16, 51);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(88, 20);
			this.lblWidth.TabIndex = 2;
			this.lblWidth.Text = "Width (pixels):";
			// 
			// numWidth
			// 
			this.numWidth.Location = new System.Drawing.Point(112, 48);
			this.numWidth.Maximum = new System.Decimal(new int[] {
																	 4000,
																	 0,
																	 0,
																	 0});
			this.numWidth.Minimum = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(72, 20);
			this.numWidth.TabIndex = 3;
			this.numWidth.Value = new System.Decimal(new int[] {
																   400,
																   0,
																   0,
																   0});
			// 
			// lblHeight
			// 
			this.lblHeight.Location = new System.Drawing.Point(16, 83);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(88, 20);
			this.lblHeight.TabIndex = 4;
			this.lblHeight.Text = "Height (pixels):";
			// 
			// numHeight
			// 
			this.numHeight.Location = new System.Drawing.Point(112, 80);
			this.numHeight.Maximum = new System.Decimal(new int[] {
																	  4000,
																	  0,
																	  0,
																	  0});
			this.numHeight.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(72, 20);
			this.numHeight.TabIndex = 5;
			this.numHeight.Value = new System.Decimal(new int[] {
																	300,
																	0,
																	0,
																	0});
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point(16, 116);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(144, 26);
			this.btnColor.TabIndex = 6;
			this.btnColor.Text = "Background Color...";
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.Color.White;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlColor.Location = new System.Drawing.Point(168, 116);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(48, 26);
			this.pnlColor.TabIndex = 7;
			// 
			// grpBackground
			// 
			this.grpBackground.Controls.Add(this.radioTransparent);
			this.grpBackground.Controls.Add(this.radioSolid);
			this.grpBackground.Location = new System.Drawing.Point(16, 152);
			this.grpBackground.Name = "grpBackground";
			this.grpBackground.Size = new System.Drawing.Size(296, 48);
			this.grpBackground.TabIndex = 8;
			this.grpBackground.TabStop = false;
			this.grpBackground.Text = "Background";
			// 
			// radioSolid
			// 
			this.radioSolid.Checked = true;
			this.radioSolid.Location = new System.Drawing.Point(16, 18);
			this.radioSolid.Name = "radioSolid";
			this.radioSolid.Size = new System.Drawing.Size(104, 24);
			this.radioSolid.TabIndex = 0;
			this.radioSolid.TabStop = true;
			this.radioSolid.Text = "Solid";
			// 
			// radioTransparent
			// 
			this.radioTransparent.Location = new System.Drawing.Point(136, 18);
			this.radioTransparent.Name = "radioTransparent";
			this.radioTransparent.Size = new System.Drawing.Size(120, 24);
			this.radioTransparent.TabIndex = 1;
			this.radioTransparent.Text = "Transparent";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(144, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(232, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// NewDrawingDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 256);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpBackground);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDrawingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Drawing";
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			this.grpBackground.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			// the dialog opens on the color in the swatch; only OK changes it
			colorDialog.Color = pnlColor.BackColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				// The swatch is the only place the chosen color is kept; BgColor reads it back
				// from here.
				pnlColor.BackColor = colorDialog.Color;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// an empty name leaves uName null, so no drawing is made
			if (txtName.Text.Trim().Length > 0)
			{
				// Surrounding spaces are dropped, so "  Sketch " becomes "Sketch".
				uName = txtName.Text.Trim();
			}
			// The up-down controls keep Value between 1 and 4000 and set no decimal places, so
			// these casts lose nothing; the defaults give 400 by 300.
			uWidth = (int)numWidth.Value;
			uHeight = (int)numHeight.Value;
		}
	}
}
