using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Summary description for TextForm.
	/// </summary>
	public class TextForm : System.Windows.Forms.Form
	{
		// color field and support
		private Color color1;
		/// <summary>
		/// Setting the color also recolors the box, so it only works after InitializeComponent has
		/// created richTextBox.
		/// </summary>
		public Color Color1
		{
			get { return color1; }
			set
			{
				color1 = value;
				richTextBox.ForeColor = color1;
			}
		}
		// message text
		private string message;
		public string Message
		{
			get { return message; }
			set { message = value; }
		}
		// font field and support
		private Font theFont;
		/// <summary>
		/// Stays null until a font is picked in the dialog, and Activated copies it into the box as
		/// it is.
		/// </summary>
		public Font Font1
		{
			get { return theFont; }
			set { theFont = value; }
		}
		// system font field
		private Font sysFont;
		public Font SysFont
		{
			get { return sysFont; }
		}

		// form references
		private Drawing dr;
		private ParentForm mom;

		// dialog
		private System.Windows.Forms.FontDialog fd;
		private System.Windows.Forms.Button btnFontDialog;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnReset;

		private System.ComponentModel.IContainer components;


		/// <summary>
		/// drawing must not be null, because Setup reads its font and color straight away.
		/// </summary>
		public TextForm(Drawing drawing)
		{
			mom = PainterBeta.ParentForm.parentWindow;
			dr = drawing;
			InitializeComponent();
			// Setup writes to richTextBox, so it has to follow InitializeComponent.
			Setup();
		}

		private void Setup()
		{
			// create the font dialog
			fd = new FontDialog();
			fd.ShowApply = false;
			fd.ShowColor = false;
			fd.ShowEffects = false;
			fd.ShowHelp = false;
			// setup the note
			this.Message = "Type your message here!";
			// set the note to the default font and color
			richTextBox.Font = dr.Font1;
			richTextBox.ForeColor = dr.Color1;
			// This replaces the designer's sample text with the default message.
			richTextBox.Text = this.Message;
			// capture system font for later restore, since we're 
			// able to change form color and font
			sysFont = SystemInformation.MenuFont;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextForm));
			this.btnFontDialog = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnFontDialog
			// 
			this.btnFontDialog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFontDialog.ImageList = this.imageList1;
			this.btnFontDialog.Location = new System.Drawing.Point(296, 48);
			this.btnFontDialog.Name = "btnFontDialog";
			this.btnFontDialog.Size = new System.Drawing.Size(88, 23);
			this.btnFontDialog.TabIndex = 0;
			this.btnFontDialog.Tag = "Use this to change the style and size of letters you want to use.";
			this.btnFontDialog.Text = "Select Font";
			this.btnFontDialog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFontDialog.Click += new System.EventHandler(this.btnFontDialog_Click);
			this.btnFontDialog.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.ImageList = this.imageList1;
			this.btnOK.Location = new System.Drawing.Point(304, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// richTextBox
			// 
			this.richTextBox.AcceptsTab = true;
			this.richTextBox.ForeColor = System.Drawing.Color.Navy;
			this.richTextBox.Location = new System.Drawing.Point(40, 48);
			this.richTextBox.MaxLength = 1000;
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.Size = new System.Drawing.Size(224, 96);
			this.richTextBox.TabIndex = 2;
			this.richTextBox.Tag = "Type your message here. Use the enter button to make your words start on a new line.";
			this.richTextBox.Text = "How are you today?";
			this.richTextBox.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(40, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 32);
			this.label1.TabIndex = 3;
			this.label1.Text = "Type your good words to add to the drawing, and use Enter to start new lines.";
			// 
			// btnReset
			// 
			this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnReset.ImageList = this.imageList1;
			this.btnReset.Location = new System.Drawing.Point(40, 152);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(88, 23);
			this.btnReset.TabIndex = 4;
			this.btnReset.Tag = "Click here to erase all the above words and start again.";
			this.btnReset.Text = "Erase Text";
			this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			this.btnReset.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
			// 
			// TextForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 182);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.richTextBox);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnFontDialog);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextForm";
			this.Text = "Add Some Good Words!";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TextForm_Closing);
			this.Closed += new System.EventHandler(this.TextForm_Closed);
			this.Activated += new System.EventHandler(this.TextForm_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnFontDialog_Click(object sender, System.EventArgs e)
		{
			ShowFontDialog();
		}

		private void ShowFontDialog()
		{
			// show the font dialog and change the richtextbox
			// dialog only in for dr level -  for this instance only
			this.Message = richTextBox.Text.ToString(); // get the text before we hide the dialog
			// Message is saved first because closing the dialog reactivates this form, and
			// Activated then overwrites the box with Message. The dialog opens on the drawing's
			// current font.
			fd.Font = dr.Font1;
			// Only OK changes fonts. Cancel leaves the drawing, the box and Font1 as they were.
			if (DialogResult.OK == fd.ShowDialog())
			{
				dr.Font1 = fd.Font; // this is the public font for our drawing
				richTextBox.Font = fd.Font;
				richTextBox.ForeColor = dr.Color1;
				// Activated restores Font1, so without this the new font would be lost on the next
				// activation.
				this.Font1 = richTextBox.Font; // this override the default font
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Message is kept so the text survives reactivation, and dr.TheMessage is what goes
			// onto the drawing. When the form is shown modally, the button's DialogResult closes
			// it after this handler.
			this.Message = richTextBox.Text.ToString();
			dr.TheMessage = richTextBox.Text.ToString(); // set the word text to the main drawing
			PeedyOK();
		}

		/// <summary>
		/// This runs on every activation, so text typed since the last OK or font change is
		/// replaced by Message.
		/// </summary>
		private void TextForm_Activated(object sender, System.EventArgs e)
		{
			// restore settings
			richTextBox.Font = this.Font1;
			richTextBox.ForeColor = this.Color1;
			richTextBox.Text = this.Message;
			richTextBox.Invalidate();
		}

		private void TextForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// restore all system color and font tp prevent permanent change to form
			richTextBox.ForeColor = this.Color1;
			richTextBox.Font = this.SysFont; // restore system font to RichTextBox
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Only the box is cleared. Message and the drawing keep the old text until OK.
			richTextBox.Text = "";
		}


		// here to help out the user
		private void HelpRequest(object sender, HelpEventArgs hlpevent) 
		{
			// Get the control for which help is requested.
			Control control = ((Control)sender);
			// Call the method that supplies the help verbiage.
			mom.PeedyHelp1((string)control.Tag);
			hlpevent.Handled = true;
		}

		private void HelpRequest2(object sender, HelpEventArgs hlpevent) 
		{
			// Get the control for which help is requested.
			Control control = ((Control)sender);
			// Call the method that supplies the help verbiage.
			mom.PeedyHelp2((string)control.Tag);
			hlpevent.Handled = true;
		}

		private void HelpRequest3(object sender, HelpEventArgs hlpevent) 
		{
			// Get the control for which help is requested.
			Control control = ((Control)sender);
			// Call the method that supplies the help verbiage.
			mom.PeedyHelp3((string)control.Tag);
			hlpevent.Handled = true;
		}

		private void TextForm_Closed(object sender, System.EventArgs e)
		{

		}

		private void PeedyOK()
		{
			// Empty text gives no placement hint.
			if (this.Message != "")
			{
				string note = "Click on your drawing, hold the mouse button down, and move the text where you want it!";
				mom.PeedyHelp5(note);
			}
		}

	}
}
