using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Canvas > View a Slide Show: shows the chosen images one after another, starting again at
	/// the end. A click shows the next one at once.
	/// </summary>
	public class SlideShow : System.Windows.Forms.Form
	{
		// The file names, copied, because MenuHandler clears and reuses the list it returned.
		private ArrayList imageFiles;
		private int currentIndex;
		private Image currentImage;

		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// images holds the chosen files' full paths; it is empty when the open dialog was
		/// cancelled, and then the show closes as soon as it loads.
		/// </summary>
		public SlideShow(ArrayList images)
		{
			InitializeComponent();

			imageFiles = new ArrayList(images);
			currentIndex = -1;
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
				if (currentImage != null)
				{
					currentImage.Dispose();
					currentImage = null;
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
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.Color.Black;
			this.pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(640, 480);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.pictureBox.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// timer
			// 
			this.timer.Interval = 3000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// SlideShow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.pictureBox);
			this.Name = "SlideShow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Slide Show";
			this.Load += new System.EventHandler(this.SlideShow_Load);
			this.Closed += new System.EventHandler(this.SlideShow_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void SlideShow_Load(object sender, System.EventArgs e)
		{
			// Nothing chosen, or nothing that opens as an image: nothing to show.
			if (!ShowNext())
			{
				this.Close();
				return;
			}
			timer.Start();
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			ShowNext();
		}

		private void pictureBox_Click(object sender, System.EventArgs e)
		{
			// The next image gets its full time on screen.
			timer.Stop();
			ShowNext();
			timer.Start();
		}

		private void SlideShow_Closed(object sender, System.EventArgs e)
		{
			timer.Stop();
		}

		/// <summary>
		/// Shows the next file that opens as an image, going back to the first after the last.
		/// Files that no longer open (deleted, or not images) are skipped. False, with the
		/// current picture left on screen, when none of them opens.
		/// </summary>
		private bool ShowNext()
		{
			for (int tries = 0 ; tries < imageFiles.Count ; tries++)
			{
				currentIndex = (currentIndex + 1) % imageFiles.Count;
				string fileName = imageFiles[currentIndex].ToString();
				Image img = LoadImage(fileName);
				if (img != null)
				{
					Image oldImage = currentImage;
					currentImage = img;
					pictureBox.Image = currentImage;
					if (oldImage != null)
					{
						oldImage.Dispose();
					}
					this.Text = "Slide Show - " + Path.GetFileName(fileName) + " (" + (currentIndex + 1) + " of " + imageFiles.Count + ")";
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the file into a new Bitmap and lets the file go at once, so the program can still
		/// overwrite or delete it while it is on show. Null when it can't be read as an image.
		/// </summary>
		private Image LoadImage(string fileName)
		{
			try
			{
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
				{
					using (Image fromFile = Image.FromStream(fs))
					{
						return new Bitmap(fromFile);
					}
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
