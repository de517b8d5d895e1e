/*
 * Shows a picture file chosen by the caller and saves it again as PNG, GIF or JPG in the same
 * folder. The constructor checks that the path exists and that its extension is one of six
 * accepted image types. If so, it shows the path, speaks through the shared
 * ParentForm.parentWindow and loads the bitmap into pictureBoxFile. If not, it shows a message
 * dialog and closes itself once loaded. The convert button builds a new path from the loaded
 * file's folder, base name and chosen type, passes the image to ParentForm.SaveAsType and then
 * closes. ParentForm.parentWindow must be set before this form is constructed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Timers;
using System.ComponentModel;
using System.Windows.Forms;
using AxAgentObjects;
using AgentObjects;

namespace PainterBeta
{
	/// <summary>
	/// Summary description for SimpleConversionWizard.
	/// </summary>
	public class SimpleConversionWizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxFile;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelFilePath;
		private System.Windows.Forms.ComboBox comboSaveAs;
		private System.Windows.Forms.Label labelSaveAs;
		private System.Windows.Forms.Button buttonSaveAs;
		private System.Windows.Forms.Label label1;
		private PictureBox pictureBox1;
		private Label labelPeedyOpen;
		/// <summary>
		/// FileName is the source path that SetUpBitmap copies from labelFilePath, and SaveThisFile
		/// splits it into folder and base name. It stays null when the constructor loaded no
		/// picture.
		/// </summary>
		private string FileName, FileNameExt;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// SetUpScreen and both branches below speak through ParentForm.parentWindow, so it must
		/// already exist. ToUpper makes the extension test case-insensitive, so "cat.jpg" and
		/// "CAT.JPG" both pass. A path that does not exist skips both branches and leaves the form
		/// open with no picture.
		/// </summary>
		public SimpleConversionWizard(string fname)
		{
			InitializeComponent();
			SetUpScreen();

			if (System.IO.File.Exists(fname))
			{
				string n = System.IO.Path.GetFileNameWithoutExtension(fname);
				String ext = System.IO.Path.GetExtension(fname).ToUpper();
				if (ext == ".PNG" || ext == ".JPG" || ext == ".JPE" || ext == ".GIF" ||
					ext == ".TIF" || ext == ".ICO")
				{
					labelPeedyOpen.Visible = true;
					// SetUpBitmap reads the path back from this label, so the label must be set
					// before it is called.
					labelFilePath.Text = fname;
					PainterBeta.ParentForm.parentWindow.PeedySpeak("Your picture format is convertable! You can pick from the bottom choices.");
					labelPeedyOpen.Visible = false;
					SetUpBitmap();
				}
				else
				{
					labelPeedyOpen.Visible = true;
					PainterBeta.ParentForm.parentWindow.PeedySpeak("Picture type not convertable..you can only open PNG, JPG or GIF");
					Message m = new Message();
					m.Setup("Picture type not convertable.. you can only open PNG, JPG or GIF", false);
					m.ShowDialog();
					// Closed once loaded: closing before the handle exists would dispose the form
					// under the caller's Show or ShowDialog.
					this.Load += delegate { this.Close(); };
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(pictureBoxFile.Image != null)
				{
					pictureBoxFile.Image.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleConversionWizard));
			this.pictureBoxFile = new System.Windows.Forms.PictureBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelFilePath = new System.Windows.Forms.Label();
			this.comboSaveAs = new System.Windows.Forms.ComboBox();
			this.labelSaveAs = new System.Windows.Forms.Label();
			this.buttonSaveAs = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelPeedyOpen = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxFile
			// 
			this.pictureBoxFile.Location = new System.Drawing.Point(8, 8);
			this.pictureBoxFile.Name = "pictureBoxFile";
			this.pictureBoxFile.Size = new System.Drawing.Size(160, 160);
			this.pictureBoxFile.TabIndex = 6;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(96, 304);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(90, 23);
			this.buttonClose.TabIndex = 7;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelFilePath
			// 
			this.labelFilePath.Location = new System.Drawing.Point(214, 8);
			this.labelFilePath.Name = "labelFilePath";
			this.labelFilePath.Size = new System.Drawing.Size(472, 152);
			this.labelFilePath.TabIndex = 9;
			this.labelFilePath.Text = "File Path";
			// 
			// comboSaveAs
			// 
			this.comboSaveAs.Items.AddRange(new object[] {
			"PNG",
			"GIF",
			"JPG"});
			this.comboSaveAs.Location = new System.Drawing.Point(234, 258);
			this.comboSaveAs.Name = "comboSaveAs";
			this.comboSaveAs.Size = new System.Drawing.Size(200, 21);
			this.comboSaveAs.TabIndex = 10;
			this.comboSaveAs.Text = "PNG";
			// 
			// labelSaveAs
			// 
			this.labelSaveAs.Location = new System.Drawing.Point(234, 240);
			this.labelSaveAs.Name = "labelSaveAs";
			this.labelSaveAs.Size = new System.Drawing.Size(200, 16);
			this.labelSaveAs.TabIndex = 11;
			this.labelSaveAs.Text = "Save as...";
			// 
			// buttonSaveAs
			// 
			this.buttonSaveAs.Location = new System.Drawing.Point(218, 304);
			this.buttonSaveAs.Name = "buttonSaveAs";
			this.buttonSaveAs.Size = new System.Drawing.Size(130, 23);
			this.buttonSaveAs.TabIndex = 12;
			this.buttonSaveAs.Text = "Convert this picture";
			this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(30, 186);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 32);
			this.label1.TabIndex = 13;
			this.label1.Text = "This picture or drawing";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(198, 178);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.TabIndex = 16;
			this.pictureBox1.TabStop = false;
			// 
			// labelPeedyOpen
			// 
			this.labelPeedyOpen.Location = new System.Drawing.Point(278, 172);
			this.labelPeedyOpen.Name = "labelPeedyOpen";
			this.labelPeedyOpen.Size = new System.Drawing.Size(240, 40);
			this.labelPeedyOpen.TabIndex = 18;
			this.labelPeedyOpen.Text = "Peedy is opening your drawing, please wait...";
			// 
			// ConversionWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 336);
			this.ControlBox = false;
			this.Controls.Add(this.labelPeedyOpen);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonSaveAs);
			this.Controls.Add(this.labelSaveAs);
			this.Controls.Add(this.comboSaveAs);
			this.Controls.Add(this.labelFilePath);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.pictureBoxFile);
			this.Name = "ConversionWizard";
			this.Text = "Picture Conversion Wizard";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void SetUpBitmap()
		{
			FileName = labelFilePath.Text;
			FileNameExt = System.IO.Path.GetExtension(FileName);

			// The Bitmap keeps the source file open for as long as pictureBoxFile holds it; Dispose
			// releases it.
			Bitmap bkgd = new Bitmap(FileName);
			Rectangle rect = new Rectangle(bkgd.Width, bkgd.Height, bkgd.Width, bkgd.Height);
			pictureBoxFile.Image = bkgd;
		}
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Every branch, including default, passes the combo text to SaveThisFile. The form then
		/// closes whether or not the save worked; a failure has already been reported inside
		/// SaveThisFile.
		/// </summary>
		private void buttonSaveAs_Click(object sender, System.EventArgs e)
		{
			String saveNew = comboSaveAs.Text;
			string result = "";
			switch (comboSaveAs.Text)
			{
				case "PNG":
					result = SaveThisFile(saveNew);
					break;
				case "JPG":
					result = SaveThisFile(saveNew);
					break;
				case "GIF":
					result = SaveThisFile(saveNew);
					break;
				default:
					result = SaveThisFile(saveNew);
					break;
			}
			this.Close();
		}

		/// <summary>
		/// Builds the target from the source folder, the source base name and the chosen type. For
		/// example, C:\pics\cat.gif with "PNG" gives C:\pics/cat.PNG. The extension keeps the case
		/// of the combo text, and any text other than png, jpg or gif (in any case) produces no
		/// extension. Returns an empty string on success, or the exception message after
		/// Error.Generic has reported it.
		/// </summary>
		private string SaveThisFile(String saveNew)
		{
			ParentForm pf = PainterBeta.ParentForm.parentWindow;
			string ext = "";
			if ((saveNew.ToUpper() == "PNG") || (saveNew.ToUpper() == "JPG") || (saveNew.ToUpper() == "GIF"))
			{
				ext = "." + saveNew;
			}
			try
			{
				string myName = System.IO.Path.GetFileNameWithoutExtension(FileName);
				string folderPath = System.IO.Path.GetDirectoryName(FileName);
				string newFullName = folderPath+"/"+myName+ext;
				pf.SaveAsType(newFullName, pictureBoxFile.Image, pictureBoxFile.Width, pictureBoxFile.Height);
				return "";
			}
			catch (Exception ex)
			{
				Error.Generic(ex);
				return ex.Message;
			}
		}

		/// <summary>
		/// Always speaks a greeting first. On a Win32NT system with major version 5 it speaks
		/// again, then only an exact "Service Pack 2" string returns quietly; any other service
		/// pack value adds a further prompt.
		/// </summary>
		private void SetUpScreen()
		{
			PainterBeta.ParentForm.parentWindow.PeedySpeak("You can browse for the file you want to convert OR if you received the wrong image format choice, I will try to convert it now for you.");
			String testOS = System.Environment.OSVersion.ToString();
			if (testOS.Length >= 12)
			{
				// The string begins with the vendor and product name, as in "Microsoft Windows NT
				// 5.1.2600 Service Pack 2", so the version and service pack are read from their fields.
				String testString = (System.Environment.OSVersion.Platform == PlatformID.Win32NT) ? System.Environment.OSVersion.Version.Major.ToString() : "";
				if (testString == "5")
				{
					PainterBeta.ParentForm.parentWindow.PeedySpeak("Windows XP, Service Pack 2 is installed.");
					testString = System.Environment.OSVersion.ServicePack;
					if (testString == "Service Pack 2")
					{
						return;
					}
					else
					{
						PainterBeta.ParentForm.parentWindow.PeedySpeak("Service Pack 2 IS NOT INSTALLED! You should install it and then install the XP Advanced Power Toys. This is a free download from Microsoft and it installs easily!");
					}
				}
			}
		}
		
	}
}
