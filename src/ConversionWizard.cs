/*
 * Converts an image file to PNG, BMP, GIF or JPG (optionally compressed) in a dialog and decides
 * whether the new file stays on disk. The constructor loads the source image and shows a preview,
 * and it disables each format whose same-named file already exists in the source folder. Convert
 * asks MenuHandler to write the new file and passes it the path, the decoded image and its size.
 * AfterConversion then loads that file into the lower preview. When the form closes, the converted
 * file is kept only if Save was clicked; otherwise it is deleted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PainterBeta
{
	/// <summary>
	/// This class represents an Image Converting Wizard.
	/// </summary>

	public class ConversionWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parent window that receives the help tips sent by the four HelpRequest handlers.
		/// </summary>
		private ParentForm mom;
		/// <summary>
		/// Read by DeleteImage when the form closes: false means the converted file gets deleted.
		/// Each conversion resets it to false, and only Save and Delete set it to true.
		/// </summary>
		private bool isSaved;
		/// <summary>
		/// Passed to CompressImageToJpg; this class only ever sets it to 20.
		/// </summary>
		private long compRate;
		
		private MenuHandler mh;
		private Message msg;
		
		/// <summary>
		/// priImage is the decoded source handed to every conversion. secImage is loaded from the
		/// converted file, and while it is non-null, Closing calls DeleteImage.
		/// </summary>
		public Image priImage;
		public Image secImage;
		
		public FileInfo priFile;
		public FileInfo secFile;
		
		/// <summary>
		/// Cached from priImage; passed to each conversion and used to pick the upper preview's
		/// size mode.
		/// </summary>
		private int imgWidth;
		private int imgHeight;
		
		/// <summary>
		/// Folder of the source file, where SetRadioButtons looks for same-named files in other
		/// formats.
		/// </summary>
		private string folderPath;
		private string nameOnly;
		
		public string priFilePath;
		public string priFileName;
		public string secFilePath;
		public string secFileName;
		public string priFileExt;
		public string secFileExt;
		
		
		// DESIGN TIME STUFF BELOW
		
		private System.Windows.Forms.GroupBox RadioGroup;
		private System.Windows.Forms.RadioButton radioPng;
		private System.Windows.Forms.RadioButton radioJpg;
		private System.Windows.Forms.RadioButton radioBmp;
		private System.Windows.Forms.RadioButton radioGif;
		private System.Windows.Forms.Label lblPrimaryImage;
		private System.Windows.Forms.Button btnConvert;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.PictureBox priPicture;
		private System.Windows.Forms.PictureBox secPicture;
		private System.Windows.Forms.Label lblSecondaryImage;
		private System.Windows.Forms.CheckBox ckCompress;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// mom is read before the controls are built, and priFilePath must be set before SetUp. If
		/// the path does not exist, the form opens with nothing loaded.
		/// </summary>
		public ConversionWizard(string filePath)
		{
			mom = PainterBeta.ParentForm.parentWindow;
			InitializeComponent();
			
			priFilePath = filePath;
			SetUp();
		}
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConversionWizard));
			this.priPicture = new System.Windows.Forms.PictureBox();
			this.RadioGroup = new System.Windows.Forms.GroupBox();
			this.radioGif = new System.Windows.Forms.RadioButton();
			this.radioBmp = new System.Windows.Forms.RadioButton();
			this.radioJpg = new System.Windows.Forms.RadioButton();
			this.radioPng = new System.Windows.Forms.RadioButton();
			this.lblPrimaryImage = new System.Windows.Forms.Label();
			this.lblSecondaryImage = new System.Windows.Forms.Label();
			this.btnConvert = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.lblProgress = new System.Windows.Forms.Label();
			this.secPicture = new System.Windows.Forms.PictureBox();
			this.ckCompress = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.RadioGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// priPicture
			// 
			this.priPicture.BackColor = System.Drawing.SystemColors.Control;
			this.priPicture.Location = new System.Drawing.Point(160, 16);
			this.priPicture.Name = "priPicture";
			this.priPicture.Size = new System.Drawing.Size(296, 240);
			this.priPicture.TabIndex = 0;
			this.priPicture.TabStop = false;
			// 
			// RadioGroup
			// 
			this.RadioGroup.Controls.Add(this.radioGif);
			this.RadioGroup.Controls.Add(this.radioBmp);
			this.RadioGroup.Controls.Add(this.radioJpg);
			this.RadioGroup.Controls.Add(this.radioPng);
			this.RadioGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RadioGroup.Location = new System.Drawing.Point(32, 48);
			this.RadioGroup.Name = "RadioGroup";
			this.RadioGroup.Size = new System.Drawing.Size(96, 176);
			this.RadioGroup.TabIndex = 1;
			this.RadioGroup.TabStop = false;
			this.RadioGroup.Text = "Choose Format";
			// 
			// radioGif
			// 
			this.radioGif.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioGif.Location = new System.Drawing.Point(16, 136);
			this.radioGif.Name = "radioGif";
			this.radioGif.Size = new System.Drawing.Size(56, 24);
			this.radioGif.TabIndex = 3;
			this.radioGif.Tag = "A gif image is common on websites, but a png or ping is often better.";
			this.radioGif.Text = "GIF";
			this.radioGif.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// radioBmp
			// 
			this.radioBmp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioBmp.Location = new System.Drawing.Point(16, 104);
			this.radioBmp.Name = "radioBmp";
			this.radioBmp.Size = new System.Drawing.Size(64, 24);
			this.radioBmp.TabIndex = 2;
			this.radioBmp.Tag = "BMP, or bitmap, is a very common type used for drawing. You can always convert it" +
				" to a ping for email or websites.";
			this.radioBmp.Text = "BMP";
			this.radioBmp.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
			// 
			// radioJpg
			// 
			this.radioJpg.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioJpg.Location = new System.Drawing.Point(16, 72);
			this.radioJpg.Name = "radioJpg";
			this.radioJpg.Size = new System.Drawing.Size(64, 24);
			this.radioJpg.TabIndex = 1;
			this.radioJpg.Tag = "JPG, or jaypeg, is exceptional for photos. You can easily make it light weight fo" +
				"r emailing as well.";
			this.radioJpg.Text = "JPG";
			this.radioJpg.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest1);
			this.radioJpg.CheckedChanged += new System.EventHandler(this.radioJpg_CheckedChanged);
			// 
			// radioPng
			// 
			this.radioPng.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPng.Location = new System.Drawing.Point(16, 40);
			this.radioPng.Name = "radioPng";
			this.radioPng.Size = new System.Drawing.Size(56, 24);
			this.radioPng.TabIndex = 0;
			this.radioPng.Tag = "Png, or ping, is a very good replacement for a gif. It looks really good.";
			this.radioPng.Text = "PNG";
			this.radioPng.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
			// 
			// lblPrimaryImage
			// 
			this.lblPrimaryImage.BackColor = System.Drawing.SystemColors.Control;
			this.lblPrimaryImage.Location = new System.Drawing.Point(32, 16);
			this.lblPrimaryImage.Name = "lblPrimaryImage";
			this.lblPrimaryImage.Size = new System.Drawing.Size(100, 24);
			this.lblPrimaryImage.TabIndex = 2;
			this.lblPrimaryImage.Text = "Primary Image";
			// 
			// lblSecondaryImage
			// 
			this.lblSecondaryImage.BackColor = System.Drawing.SystemColors.Control;
			this.lblSecondaryImage.Location = new System.Drawing.Point(168, 264);
			this.lblSecondaryImage.Name = "lblSecondaryImage";
			this.lblSecondaryImage.Size = new System.Drawing.Size(136, 23);
			this.lblSecondaryImage.TabIndex = 3;
			this.lblSecondaryImage.Text = "Converted Image";
			// 
			// btnConvert
			// 
			this.btnConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConvert.ImageList = this.imageList1;
			this.btnConvert.Location = new System.Drawing.Point(40, 272);
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.TabIndex = 4;
			this.btnConvert.Tag = "Click here to convert your drawing! The new one will appear below. This will not" +
				" change your original.";
			this.btnConvert.Text = "Convert!";
			this.btnConvert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnConvert.Click += new System.EventHandler(this.Button_Click);
			this.btnConvert.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSave
			// 
			this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSave.ImageList = this.imageList1;
			this.btnSave.Location = new System.Drawing.Point(40, 336);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 5;
			this.btnSave.Tag = "Click here to save your converted image.";
			this.btnSave.Text = "Save It";
			this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSave.Click += new System.EventHandler(this.Button_Click);
			this.btnSave.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest1);
			// 
			// btnDelete
			// 
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDelete.ImageList = this.imageList1;
			this.btnDelete.Location = new System.Drawing.Point(40, 376);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 6;
			this.btnDelete.Tag = "Click here if you want to throw your converted image in the trash and start over!" +
				"";
			this.btnDelete.Text = "Delete It";
			this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDelete.Click += new System.EventHandler(this.Button_Click);
			this.btnDelete.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
			// 
			// lblProgress
			// 
			this.lblProgress.BackColor = System.Drawing.SystemColors.Control;
			this.lblProgress.Location = new System.Drawing.Point(360, 264);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.TabIndex = 7;
			this.lblProgress.Text = "Progress";
			// 
			// secPicture
			// 
			this.secPicture.BackColor = System.Drawing.SystemColors.Control;
			this.secPicture.Location = new System.Drawing.Point(160, 304);
			this.secPicture.Name = "secPicture";
			this.secPicture.Size = new System.Drawing.Size(296, 240);
			this.secPicture.TabIndex = 8;
			this.secPicture.TabStop = false;
			// 
			// ckCompress
			// 
			this.ckCompress.CheckAlign = System.Drawing.ContentAlignment.TopRight;
			this.ckCompress.Enabled = false;
			this.ckCompress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckCompress.Location = new System.Drawing.Point(32, 232);
			this.ckCompress.Name = "ckCompress";
			this.ckCompress.Size = new System.Drawing.Size(96, 32);
			this.ckCompress.TabIndex = 11;
			this.ckCompress.Tag = "Check this box if you want to compress the image. This will make it easier to em" +
				"ail to a friend.";
			this.ckCompress.Text = "Compress for email";
			this.ckCompress.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// btnOK
			// 
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.ImageList = this.imageList1;
			this.btnOK.Location = new System.Drawing.Point(40, 440);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 12;
			this.btnOK.Tag = "Click here when you\'re finished!";
			this.btnOK.Text = "DONE!";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnOK.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// ConversionWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(496, 550);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.ckCompress);
			this.Controls.Add(this.secPicture);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnConvert);
			this.Controls.Add(this.lblSecondaryImage);
			this.Controls.Add(this.lblPrimaryImage);
			this.Controls.Add(this.RadioGroup);
			this.Controls.Add(this.priPicture);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConversionWizard";
			this.Text = "Conversion Wizard";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConversionWizard_Closing);
			this.Closed += new System.EventHandler(this.ConversionWizard_Closed);
			this.RadioGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void SetUp()
		{
			mh = new MenuHandler();
			msg = new Message();
			// A missing file leaves priFile, folderPath and priImage null.
			if(File.Exists(priFilePath))
			{   
				priFile = new FileInfo(priFilePath);
				folderPath = Path.GetDirectoryName(priFilePath);
				LoadImage();
			}
		}
		private void LoadImage()
		{
			bool isLoaded = false;
			priFileName = priFile.Name;
			lblPrimaryImage.Text = priFileName;
			lblSecondaryImage.Text = "Ready!";
			// priImage is the source passed to the conversions; the picture box gets a separate
			// image decoded from a copy of the file in memory, since an image reads its stream for
			// as long as it lives and fs1 closes below.
			priImage = Image.FromFile(priFilePath);
			imgWidth = priImage.Width;
			imgHeight = priImage.Height;
			SizePriPictureBox();
			using (FileStream fs1 = new FileStream(priFilePath, FileMode.Open, FileAccess.Read))
			{
				priPicture.Image = Image.FromStream(new MemoryStream(new BinaryReader(fs1).ReadBytes((int)fs1.Length)));
				isLoaded = true;
			}
			if(isLoaded)
			{
				// Only Convert is usable right after loading; Save and Delete wait for a converted
				// image.
				btnConvert.Enabled = true;
				btnDelete.Enabled = false;
				btnSave.Enabled = false;
				SetRadioButtons();
			}
		}
		private void SizePriPictureBox()
		{
			// The preview stretches only when the image is larger than the box in both dimensions.
			// For example, 400x300 in the 296x240 box stretches, but 400x200 stays Normal and is
			// clipped.
			if((imgWidth > this.priPicture.Width) && (imgHeight > this.priPicture.Height))
			{
				priPicture.SizeMode = PictureBoxSizeMode.StretchImage;
			}
			else
			{
				priPicture.SizeMode = PictureBoxSizeMode.Normal;
			}
		}
		private void SizeSecPictureBox()
		{
			if((secImage.Width > this.secPicture.Width) && (secImage.Height > this.secPicture.Height))
			{
				secPicture.SizeMode = PictureBoxSizeMode.StretchImage;
			}
			else
			{
				secPicture.SizeMode = PictureBoxSizeMode.Normal;
			}
		}
		private void AfterConversion()
		{
			
			// secPicture.Image is not disposed here; Closing disposes whatever image is in the box
			// when the form closes.
			if(File.Exists(secFilePath) && !(secFilePath == priFilePath))
			{
				secFile = new FileInfo(secFilePath);
				secFileName = secFile.Name;
				secPicture.Image = null;
				if (secImage != null)
				{
					// Image.FromFile keeps its file open until disposed, so the previous converted
					// image is released before the next one is loaded.
					secImage.Dispose();
					secImage = null;	
				}
				secImage = Image.FromFile(secFilePath);
				SizeSecPictureBox();
				bool isLoaded = false;
				using (FileStream fs2 = new FileStream(secFilePath, FileMode.Open, FileAccess.Read))
				{
					// The preview is decoded from an in-memory copy, so the box does not keep the
					// converted file open.
					secPicture.Image = Image.FromStream(new MemoryStream(new BinaryReader(fs2).ReadBytes((int)fs2.Length)));
					isLoaded = true;
				}
				if(isLoaded)
				{
					lblSecondaryImage.Text = secFileName;
					lblProgress.Text = "Converted!";
					// EnableButtons turns Convert off, so there is one conversion per session;
					// Save or Delete then decides what happens to the file.
					EnableButtons();
					SetRadioButtons();
					isSaved = false;
				}
			}
			else
			{
				// Reached when a conversion threw and its exception was swallowed. It is also
				// reached when secFilePath is null or points at a missing file, or when it equals
				// the source path.
				lblSecondaryImage.Text = "Computer Failure! Please try again later!";
				lblProgress.Text = "";
				DisableButtons();
				isSaved = false;
			}
		}
		/// <summary>
		/// Only disables format buttons, never re-enables them. For photo.bmp, photo.bmp itself
		/// exists, so BMP is disabled; either photo.jpg or photo.jpeg disables JPG.
		/// </summary>
		private void SetRadioButtons()
		{
			if(File.Exists(priFilePath))
			{
				nameOnly = Path.GetFileNameWithoutExtension(priFilePath);
				if(File.Exists(Path.Combine(folderPath,nameOnly + ".jpg")))
				{
					radioJpg.Enabled = false;
				}
				if(File.Exists(Path.Combine(folderPath,nameOnly + ".jpeg")))
				{
					radioJpg.Enabled = false;
				}
				if(File.Exists(Path.Combine(folderPath,nameOnly + ".png")))
				{
					radioPng.Enabled = false;
				}
				if(File.Exists(Path.Combine(folderPath,nameOnly + ".bmp")))
				{
					radioBmp.Enabled = false;
				}
				if(File.Exists(Path.Combine(folderPath,nameOnly + ".gif")))
				{
					radioGif.Enabled = false;
				}
			}
			
			// The secImage check keeps Save and Delete usable after a conversion, even when that
			// conversion took the last free format.
			if(!radioJpg.Enabled && !radioPng.Enabled && !radioBmp.Enabled && !radioGif.Enabled && secImage == null)
			{
				DisableButtons();
				lblSecondaryImage.Text = "All types exist already!";
			}
		}
		private void DisableButtons()
		{
			ckCompress.Enabled = false;
			radioBmp.Enabled = false;
			radioPng.Enabled = false;
			radioGif.Enabled = false;
			radioJpg.Enabled = false;
			btnConvert.Enabled = false;
			btnSave.Enabled = false;
			btnDelete.Enabled = false;
		}
		private void EnableButtons()
		{
			btnConvert.Enabled = false;
			btnSave.Enabled = true;
			btnDelete.Enabled = true;
		}
		/// <summary>
		/// Shared by Convert, Save and Delete, and dispatched by sender. A failed conversion is
		/// swallowed, so its radio stays enabled; AfterConversion still runs and uses whatever
		/// secFilePath now holds.
		/// </summary>
		private void Button_Click(object sender, System.EventArgs e)
		{
			if(sender == btnConvert)
			{
				if(radioPng.Checked)
				{
					try
					{
						secFilePath = mh.ConvertImageToPng(priFilePath, priImage, imgWidth, imgHeight);
						radioPng.Enabled = false;
					}
					catch(Exception)
					{
					}
					AfterConversion();
				}
				else if(radioBmp.Checked)
				{
					try
					{
						secFilePath = mh.ConvertImageToBmp(priFilePath, priImage, imgWidth, imgHeight);
						radioBmp.Enabled = false;
					}
					catch(Exception)
					{
					}
					AfterConversion();
				}
				else if(radioGif.Checked)
				{
					try
					{
						secFilePath = mh.ConvertImageToGif(priFilePath, priImage, imgWidth, imgHeight);
						radioGif.Enabled = false;
					}
					catch(Exception)
					{
					}
					AfterConversion();
				}
				else if(radioJpg.Checked)
				{
					if(ckCompress.Checked)
					{
						// The compressed JPG path also locks the compress box, not just the JPG
						// radio.
						compRate = 20;

						try
						{
							secFilePath = mh.CompressImageToJpg(priFilePath, priImage, imgWidth, imgHeight, compRate);
							radioJpg.Enabled = false;
							ckCompress.Enabled = false;
						}
						catch(Exception)
						{
						}
						AfterConversion();
					}
					else
					{
						try
						{
							secFilePath = mh.ConvertImageToJpg(priFilePath, priImage, imgWidth, imgHeight);
							radioJpg.Enabled = false;
						}
						catch(Exception)
						{
						}
						AfterConversion();
					}
				}
				else
				{
					// No format was chosen, so nothing is written.
					msg.Setup("First, choose a format to convert to.", false);
					msg.ShowDialog();
				}
			}
			if(sender == btnSave)
			{
				SaveImage();
			}
			if(sender == btnDelete)
			{
				// The image is disposed before the file is deleted, to release its hold on the
				// file. Setting secImage to null stops Closing from calling DeleteImage again. The
				// finally block closes the form even when deletion fails.
				try
				{
					try
					{
						secImage.Dispose();
						secImage = null;
						if(File.Exists(secFilePath))
						{
							mh.DeleteFile(secFilePath);
						}
						isSaved = true;
					}
					catch(Exception)
					{
					}
				}
				finally
				{
					this.Close();
				}
			}
		}
		/// <summary>
		/// The converted file is already on disk; saving only marks it to be kept when the form
		/// closes.
		/// </summary>
		private void SaveImage()
		{
			isSaved = true;
			this.Close();
		}
		/// <summary>
		/// Called from Closing while a converted image remains. If the file was not saved, it is
		/// deleted after the image is disposed; if it was saved, only the image is disposed.
		/// </summary>
		private void DeleteImage()
		{
			if(!isSaved)
			{
				try
				{
					secImage.Dispose();
					mh.DeleteFile(secFilePath);
				}
				catch(Exception)
				{
				}
				finally
				{
					secImage.Dispose();
				}
			}
			else
			{
				secImage.Dispose();
			}
		}
		private void ConversionWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any exception during cleanup is swallowed so that the close still goes ahead.
			try
			{
				if(priImage != null)
				{
					// The box is cleared first so it never paints a disposed image; then its preview
					// and the source are disposed.
					Image preview = priPicture.Image;
					priPicture.Image = null;
					preview.Dispose();
					priImage.Dispose();
					priImage = null;
				}
				// The lower preview is a separate in-memory image from secImage and is disposed
				// separately.
				if(secPicture.Image != null)
				{
					Image secPreview = secPicture.Image;
					secPicture.Image = null;
					secPreview.Dispose();
				}
				if(secImage != null)
				{
					DeleteImage();
				}
			}
			catch(Exception)
			{
			}
		}
		private void ConversionWizard_Closed(object sender, System.EventArgs e)
		{
			// Releases the form's resources once it has closed.
			this.Dispose();
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void radioJpg_CheckedChanged(object sender, System.EventArgs e)
		{
			// This is the only place the compress box gets enabled.
			if(radioJpg.Checked==true)
			{
				ckCompress.Enabled = true;
			}
		}
		/// <summary>
		/// Each HelpRequest handler sends the sender's Tag text to one of mom's PeedyHelp methods.
		/// Which handler a control is wired to decides which method is used. Setting Handled stops
		/// the default help handling.
		/// </summary>
		private void HelpRequest1(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Control c = (Control) sender;
			string tip = (string) c.Tag;
			mom.PeedyHelp1(tip);
			hlpevent.Handled = true;
		}
		private void HelpRequest2(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Control c = (Control) sender;
			string tip = (string) c.Tag;
			mom.PeedyHelp2(tip);
			hlpevent.Handled = true;
		}
		private void HelpRequest3(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Control c = (Control) sender;
			string tip = (string) c.Tag;
			mom.PeedyHelp3(tip);
			hlpevent.Handled = true;
		}
		private void HelpRequest4(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Control c = (Control) sender;
			string tip = (string) c.Tag;
			mom.PeedyHelp4(tip);
			hlpevent.Handled = true;
		}
	}
}
