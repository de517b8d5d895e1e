using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// The program's own message box. One instance is usually kept and reused: each Setup
	/// resets the text, the buttons and the color swatch before the next ShowDialog.
	/// A question answers OK (yes) or No; a plain message only has OK.
	/// </summary>
	public class Message : System.Windows.Forms.Form
	{
		// color shown in the swatch, only used when Setup is given a color
		private Color swatchColor;
		// a question answers No when closed without a button
		private bool isQuestion;

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnNo;

		private System.ComponentModel.IContainer components;

		public Message()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows text with no color swatch.
		/// </summary>
		public void Setup(string text, bool isQuestion)
		{
			this.isQuestion = isQuestion;
			lblMessage.Text = text;
			pnlColor.Visible = false;
			lblMessage.Width = 320;
			if (isQuestion)
			{
				btnOK.Text = "Yes";
				btnNo.Visible = true;
				// Escape answers no to a question
				this.CancelButton = btnNo;
			}
			else
			{
				btnOK.Text = "OK";
				btnNo.Visible = false;
				this.CancelButton = btnOK;
			}
			this.AcceptButton = btnOK;
			// the form is reused, and a result left from the last showing must not answer this one
			this.DialogResult = DialogResult.None;
		}

		/// <summary>
		/// Shows text with a swatch of color beside it, as asked by the color match.
		/// </summary>
		public void Setup(string text, bool isQuestion, Color color)
		{
			Setup(text, isQuestion);
			swatchColor = color;
			lblMessage.Width = 248;
			pnlColor.Visible = true;
			pnlColor.Invalidate();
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(320, 104);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlColor
			// 
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlColor.Location = new System.Drawing.Point(272, 32);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(64, 64);
			this.pnlColor.TabIndex = 1;
			this.pnlColor.Visible = false;
			this.pnlColor.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlColor_Paint);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(168, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(256, 136);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(80, 26);
			this.btnNo.TabIndex = 3;
			this.btnNo.Text = "No";
			this.btnNo.Visible = false;
			// 
			// Message
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(352, 176);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Message";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Message";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Message_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void Message_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// closing a question with the close box counts as No, which is what its callers test for
			if (isQuestion && (this.DialogResult == DialogResult.None || this.DialogResult == DialogResult.Cancel))
			{
				this.DialogResult = DialogResult.No;
			}
		}

		private void pnlColor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// white under the color, so a see-through color shows as it would on paper
			e.Graphics.Clear(Color.White);
			using (SolidBrush b = new SolidBrush(swatchColor))
			{
				e.Graphics.FillRectangle(b, pnlColor.ClientRectangle);
			}
		}
	}
}
