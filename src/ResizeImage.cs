/*
 * Previews a canvas resize while the user types sizes, then either keeps or rolls back the new
 * size. The constructor stores the parent window and the resolutions, then fills both boxes while
 * settingUp is set, so the start-up values are not sent to the canvas. After that, every change in
 * either box refreshes the inch labels and calls mom.ResizeImage with both values. When the dialog
 * closes, its DialogResult decides between mom.SaveTempResize and mom.CancelResizeImage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Resizes the active canvas. Width and height are in pixels, with inches worked out from
	/// the image's resolution. Each change is previewed on the canvas; OK keeps the new size as
	/// an undo step, anything else puts the old size back.
	/// </summary>
	public class ResizeImage : System.Windows.Forms.Form
	{
		private ParentForm mom;
		/// <summary>
		/// Dots per inch across; ShowInches divides the pixel width by it, so the constructor keeps
		/// it above zero.
		/// </summary>
		private float horzResolution;
		private float vertResolution;
		// true while the constructor fills in the sizes, so nothing is previewed yet
		private bool settingUp;

		private System.Windows.Forms.Label lblHelp;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.Label lblWidthInches;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.NumericUpDown numHeight;
		private System.Windows.Forms.Label lblHeightInches;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components;

		public ResizeImage(ParentForm mom, int width, int height, float horzResolution, float vertResolution)
		{
			this.mom = mom;
			this.horzResolution = horzResolution;
			this.vertResolution = vertResolution;
			// libgdiplus gives 0 for a bitmap file's resolution; use the screen's usual 96 dpi then
			if (this.horzResolution <= 0)
			{
				this.horzResolution = 96;
			}
			if (this.vertResolution <= 0)
			{
				this.vertResolution = 96;
			}
			InitializeComponent();

			// Setting Value raises ValueChanged. Without the flag, the canvas would be resized to
			// the size it already has. A width or height outside 1 to 10000 throws here, because
			// NumericUpDown rejects values outside its range.
			settingUp = true;
			numWidth.Value = width;
			numHeight.Value = height;
			settingUp = false;
			// Called directly because the handler skipped it while settingUp was true.
			ShowInches();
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
			this.lblWidth = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.lblWidthInches = new System.Windows.Forms.Label();
			this.lblHeight = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.lblHeightInches = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHelp
			// 
			this.lblHelp.Location = new System.Drawing.Point(16, 12);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(280, 32);
			this.lblHelp.TabIndex = 0;
			this.lblHelp.Text = "Change the size in pixels and watch your drawing stretch or shrink.";
			// 
			// lblWidth
			// 
			this.lblWidth.Location = new System.Drawing.Point(16, 59);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(88, 20);
			this.lblWidth.TabIndex = 1;
			this.lblWidth.Text = "Width (pixels):";
			// 
			// numWidth
			// 
			this.numWidth.Location = new System.Drawing.Point(112, 56);
			this.numWidth.Maximum = new System.Decimal(new int[] {
																	 10000,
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
			this.numWidth.TabIndex = 2;
			this.numWidth.Value = new System.Decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.numWidth.ValueChanged += new System.EventHandler(this.numSize_ValueChanged);
			// 
			// lblWidthInches
			// 
			this.lblWidthInches.Location = new System.Drawing.Point(192, 59);
			this.lblWidthInches.Name = "lblWidthInches";
			this.lblWidthInches.Size = new System.Drawing.Size(104, 20);
			this.lblWidthInches.TabIndex = 3;
			// 
			// lblHeight
			// 
			this.lblHeight.Location = new System.Drawing.Point(16, 91);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(88, 20);
			this.lblHeight.TabIndex = 4;
			this.lblHeight.Text = "Height (pixels):";
			// 
			// numHeight
			// 
			this.numHeight.Location = new System.Drawing.Point(112, 88);
			this.numHeight.Maximum = new System.Decimal(new int[] {
																	  10000,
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
																	1,
																	0,
																	0,
																	0});
			this.numHeight.ValueChanged += new System.EventHandler(this.numSize_ValueChanged);
			// 
			// lblHeightInches
			// 
			this.lblHeightInches.Location = new System.Drawing.Point(192, 91);
			this.lblHeightInches.Name = "lblHeightInches";
			this.lblHeightInches.Size = new System.Drawing.Size(104, 20);
			this.lblHeightInches.TabIndex = 6;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(128, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// ResizeImage
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 168);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblHeightInches);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.lblWidthInches);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.lblHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResizeImage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Resize Image";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ResizeImage_Closing);
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ShowInches()
		{
			// For example, 960 pixels at 96 dpi shows "10.00 inches", and 100 pixels at 72 dpi
			// shows "1.39 inches".
			lblWidthInches.Text = ((float)numWidth.Value / horzResolution).ToString("0.00") + " inches";
			lblHeightInches.Text = ((float)numHeight.Value / vertResolution).ToString("0.00") + " inches";
		}

		private void numSize_ValueChanged(object sender, System.EventArgs e)
		{
			if (settingUp)
			{
				return;
			}
			ShowInches();
			// preview on the canvas
			mom.ResizeImage((int)numWidth.Value, (int)numHeight.Value);
		}

		private void ResizeImage_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// OK keeps the new size as an undo step; Cancel, Escape and the close box go back
			if (this.DialogResult == DialogResult.OK)
			{
				// Closing runs for each way the dialog closes, so exactly one of these two calls
				// is made per close.
				mom.SaveTempResize();
			}
			else
			{
				mom.CancelResizeImage();
			}
		}
	}
}
