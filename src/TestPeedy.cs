/*
 * Drives a shared AgentPeedy character from a test window. The animation list feeds Play, except
 * for "Think", which goes to Think with the text box. The text box also feeds the Speak and Think
 * buttons, and the impressions list picks either a character routine or a sound file. Setup builds
 * the sound paths under a Wavs folder beside the application base. Help requests pass a control's
 * Tag text to one of the parent window's PeedyHelp methods, and the first activation plays a
 * one-time introduction.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	public class TestPeedy : System.Windows.Forms.Form
	{
		private string appPath;
		private string wavPath;
		// file strings
		private string autodestructWav;
		private string applauseWav;
		private string clapWav;
		private string explodeWav;

		private ParentForm mom;
		/// <summary>
		/// The character every handler drives; the creator supplies it, and it is stored after
		/// InitializeComponent, before any event can fire.
		/// </summary>
		private AgentPeedy peedy;

		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.ListBox listAnim;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textSpeak;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnSpeak;
		private System.Windows.Forms.Button btnThinking;
		private System.Windows.Forms.Button btnRunTest;
		private System.Windows.Forms.Button btnWav;
		private System.Windows.Forms.ListBox listWavs;
		private System.Windows.Forms.Label label3;

		private System.ComponentModel.Container components = null;

		public TestPeedy(AgentPeedy Peedy)
		{
			// The parent is read from the static ParentForm.parentWindow, so that must be set
			// before this form is built; the help handlers and the AutoDestruct branch call into
			// it.
			mom = PainterBeta.ParentForm.parentWindow;
			InitializeComponent();
			peedy = Peedy;
			Setup();
		}

		private void Setup()
		{
			// set up paths
			appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString(); // path to our application
			// With an application base of "C:\App\", wavPath becomes "C:\App\Wavs" and explodeWav
			// becomes "C:\App\Wavs\explode.wav".
			wavPath = Path.Combine(appPath, "Wavs");
			autodestructWav = Path.Combine(wavPath, "1autodestruct.wav"); // path to the autodestruct sound
			applauseWav = Path.Combine(wavPath, "applause.wav"); // path to the applause sound
			clapWav = Path.Combine(wavPath, "clap.wav"); // path to the clap sound
			explodeWav = Path.Combine(wavPath, "explode.wav"); // path to the explode sound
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
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.listAnim = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textSpeak = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSpeak = new System.Windows.Forms.Button();
			this.btnThinking = new System.Windows.Forms.Button();
			this.btnRunTest = new System.Windows.Forms.Button();
			this.btnWav = new System.Windows.Forms.Button();
			this.listWavs = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(208, 32);
			this.btnStart.Name = "btnStart";
			this.btnStart.TabIndex = 0;
			this.btnStart.Tag = "How hard is this? Just click to get me going.";
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.btnStart.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(208, 72);
			this.btnStop.Name = "btnStop";
			this.btnStop.TabIndex = 1;
			this.btnStop.Tag = "This will put a screeching halt to everything I do!";
			this.btnStop.Text = "Stop";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			this.btnStop.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
			// 
			// listAnim
			// 
			this.listAnim.Items.AddRange(new object[] {
														  "Acknowledge",
														  "Alert",
														  "Announce",
														  "Blink",
														  "Confused",
														  "Congratulate",
														  "Decline",
														  "DoMagic1",
														  "DoMagic2",
														  "DontRecognize",
														  "Explain",
														  "GestureDown",
														  "GestureLeft",
														  "GestureRight",
														  "GestureUp",
														  "GetAttention",
														  "GetAttentionContinued",
														  "GetAttentionReturn",
														  "Greet",
														  "Hearing_1",
														  "Hearing_2",
														  "Hearing_3",
														  "Hide",
														  "Idle1_1",
														  "Idle1_2",
														  "Idle1_3",
														  "Idle1_4",
														  "Idle1_5",
														  "Idle2_1",
														  "Idle2_2",
														  "Idle3_1",
														  "Idle3_2",
														  "Idle3_3",
														  "LookDown",
														  "LookDownBlink",
														  "LookDownReturn",
														  "LookDownLeft",
														  "LookDownLeftBlink",
														  "LookDownRight",
														  "LookDownRightBlink",
														  "LookDownRightReturn",
														  "LookLeft",
														  "LookLeftBlink",
														  "LookLeftReturn",
														  "LookRight",
														  "LookRightBlink",
														  "LookRightReturn",
														  "LookUp",
														  "LookUpBlink",
														  "LookUpReturn",
														  "LookUpLeft",
														  "LookUpLeftBlink",
														  "LookUpLeftReturn",
														  "LookUpRight",
														  "LookUpRightBlink",
														  "LookUpRightReturn",
														  "MoveDown",
														  "MoveLeft",
														  "MoveRight",
														  "MoveUp",
														  "Pleased",
														  "Process",
														  "Processing",
														  "Read",
														  "ReadContinued",
														  "ReadReturn",
														  "Reading",
														  "RestPose",
														  "Sad",
														  "Search",
														  "Searching",
														  "Show",
														  "StartListening",
														  "StopListening",
														  "Suggest",
														  "Surprised",
														  "Think",
														  "Thinking",
														  "Uncertain",
														  "Wave",
														  "Write",
														  "WriteContinued",
														  "WriteReturn",
														  "Writing"});
			this.listAnim.Location = new System.Drawing.Point(16, 32);
			this.listAnim.Name = "listAnim";
			this.listAnim.Size = new System.Drawing.Size(168, 212);
			this.listAnim.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Tag = "Click on what you want me to do and hit Start!";
			this.label1.Text = "Animations";
			this.label1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest);
			// 
			// textSpeak
			// 
			this.textSpeak.Location = new System.Drawing.Point(16, 280);
			this.textSpeak.Multiline = true;
			this.textSpeak.Name = "textSpeak";
			this.textSpeak.Size = new System.Drawing.Size(168, 80);
			this.textSpeak.TabIndex = 4;
			this.textSpeak.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 248);
			this.label2.Name = "label2";
			this.label2.TabIndex = 5;
			this.label2.Tag = "Type in what you want me to say and hit Speak!";
			this.label2.Text = "Speech";
			this.label2.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// btnSpeak
			// 
			this.btnSpeak.Location = new System.Drawing.Point(216, 280);
			this.btnSpeak.Name = "btnSpeak";
			this.btnSpeak.TabIndex = 6;
			this.btnSpeak.Tag = "I\'ll say whatever is typed in the box.";
			this.btnSpeak.Text = "Speak";
			this.btnSpeak.Click += new System.EventHandler(this.btnSpeak_Click);
			this.btnSpeak.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest);
			// 
			// btnThinking
			// 
			this.btnThinking.Location = new System.Drawing.Point(216, 328);
			this.btnThinking.Name = "btnThinking";
			this.btnThinking.TabIndex = 7;
			this.btnThinking.Tag = "A test for me to guess what\'s typed in the box!";
			this.btnThinking.Text = "Thinking";
			this.btnThinking.Click += new System.EventHandler(this.btnThinking_Click);
			this.btnThinking.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
			// 
			// btnRunTest
			// 
			this.btnRunTest.Location = new System.Drawing.Point(216, 216);
			this.btnRunTest.Name = "btnRunTest";
			this.btnRunTest.Size = new System.Drawing.Size(96, 23);
			this.btnRunTest.TabIndex = 8;
			this.btnRunTest.Tag = "Whoa! This gets me doing a whole bunch of stuff in a row.";
			this.btnRunTest.Text = "Run A Full Test";
			this.btnRunTest.Click += new System.EventHandler(this.btnRunTest_Click);
			this.btnRunTest.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
			// 
			// btnWav
			// 
			this.btnWav.Location = new System.Drawing.Point(216, 392);
			this.btnWav.Name = "btnWav";
			this.btnWav.TabIndex = 9;
			this.btnWav.Tag = "Select something in the box and I\'ll do a great imitation!";
			this.btnWav.Text = "Impressions";
			this.btnWav.Click += new System.EventHandler(this.btnWav_Click);
			this.btnWav.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
			// 
			// listWavs
			// 
			this.listWavs.Items.AddRange(new object[] {
														  "Problem",
														  "Laugh",
														  "Finished",
														  "Smartman",
														  "AutoDestruct",
														  "Explode",
														  "Applause",
														  "Clap"});
			this.listWavs.Location = new System.Drawing.Point(16, 392);
			this.listWavs.Name = "listWavs";
			this.listWavs.Size = new System.Drawing.Size(168, 69);
			this.listWavs.TabIndex = 10;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 368);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 11;
			this.label3.Tag = "Select something below and click on Impressions.";
			this.label3.Text = "Just for fun...";
			this.label3.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
			// 
			// TestPeedy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 486);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.listWavs);
			this.Controls.Add(this.btnWav);
			this.Controls.Add(this.btnRunTest);
			this.Controls.Add(this.btnThinking);
			this.Controls.Add(this.btnSpeak);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textSpeak);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listAnim);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnStart);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TestPeedy";
			this.Text = "TestPeedy";
			this.Load += new System.EventHandler(this.TestPeedy_Load);
			this.Activated += new System.EventHandler(this.TestPeedy_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no selection SelectedItem is null, so ToString throws and the empty catch
				// below ends the click silently.
				string anim = listAnim.SelectedItem.ToString();
				if (anim == "")
					; // no selection
				else if (anim == "Think")
					peedy.Think(textSpeak.Text.ToString());
				else
					peedy.Play(anim);
			}
			catch (Exception)
			{}
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			peedy.StopAll();
		}

		private void btnSpeak_Click(object sender, System.EventArgs e)
		{
			peedy.Speak(textSpeak.Text.ToString());
		}

		private void btnThinking_Click(object sender, System.EventArgs e)
		{
			peedy.Think(textSpeak.Text.ToString());
		}

		private void btnRunTest_Click(object sender, System.EventArgs e)
		{
			peedy.Test();
		}

		/// <summary>
		/// Activated fires each time this window regains focus, so the handler unhooks itself and
		/// the introduction plays only on the first. Helper errors are swallowed.
		/// </summary>
		private void TestPeedy_Activated(object sender, System.EventArgs e)
		{
			// A fresh delegate removes the existing one because delegates compare equal by target
			// and method.
			this.Activated -= new System.EventHandler(this.TestPeedy_Activated);
			try
			{
				peedy.Play("Explain");
				peedy.Speak("The old man uses this to test what I can do, or types in what he wants me to say. You can try it out!");
			}
			catch (Exception)
			{}
		}

		// here to get help from the form
		private void HelpRequest(object sender, HelpEventArgs hlpevent) 
		{
			// Get the control for which help is requested.
			Control control = ((Control)sender);
			// Call the method that supplies the help verbiage.
			mom.PeedyHelp1((string)control.Tag);
			// Marking the event handled keeps it from bubbling up to the parent control.
			hlpevent.Handled = true;
		}
		// here to test plays

		private void btnWav_Click(object sender, System.EventArgs e)
		{
			try
			{
				// No selection gives an empty name, which falls through to the prompt below.
				string wav = Convert.ToString(listWavs.SelectedItem);
				if (wav == "Problem")
					peedy.Problem();
				else if (wav == "Laugh")
					peedy.Moneypit();
				else if (wav == "Finished")
					peedy.Allisay();
				else if (wav == "AutoDestruct")
				{
					// Both paths travel together as the single EventArgs argument that the
					// PlaySound delegate shape requires.
					SoundPaths args = new SoundPaths(autodestructWav, explodeWav);
					// BeginInvoke queues Sound.DeleteFile on this form's thread and returns at
					// once, so the parent starts the "Surprised" animation before the sound
					// routine runs.
					this.BeginInvoke(new PlaySound(Sound.DeleteFile), new object[] { args });
					mom.PeedyPlay("Surprised");
				}
				else if (wav == "Smartman")
					peedy.Smartman();
				else if (wav == "Explode")
					Sound.Explode(explodeWav);
				else if (wav == "Applause")
					Sound.Applause(applauseWav);
				else if (wav == "Clap")
					Sound.Clap(clapWav);
				else
					peedy.Speak("Select something first dude!");
			}
			catch (Exception)
			{}
		}

		private delegate void PlaySound(EventArgs e);

		/// <summary>
		/// The help handlers differ only in which PeedyHelp method receives the Tag text; the
		/// designer wires each control to one of them.
		/// </summary>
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

		private void HelpRequest4(object sender, HelpEventArgs hlpevent) 
		{
			// Get the control for which help is requested.
			Control control = ((Control)sender);
			// Call the method that supplies the help verbiage.
			mom.PeedyHelp4((string)control.Tag);
			hlpevent.Handled = true;
		}

		/// <summary>
		/// The test needs version 5.1 (XP) or later, so 5.0 fails and 5.1, 6.0 and 6.1 pass.
		/// The single &amp; evaluates both parts, so File.Exists always runs.
		/// </summary>
		private void TestPeedy_Load(object sender, System.EventArgs e)
		{
			// change buttons to flat style if running under WinXP
			if ((Environment.OSVersion.Version >= new Version(5, 1))
				& File.Exists(Application.ExecutablePath + ".manifest"))
			{
				// set flat buttons at top level
				for (int x = 0; x < this.Controls.Count; x++)
				{
					// Only the immediate base type is compared, so direct ButtonBase subclasses
					// such as Button, CheckBox and RadioButton match, but a class derived from
					// Button would not.
					if (this.Controls[x].GetType().BaseType == typeof(ButtonBase))
					{ ((ButtonBase)this.Controls[x]).FlatStyle = FlatStyle.System; }
					// Recursing into every top-level control also reaches buttons nested inside
					// containers.
					RecursivelyFormatForWinXP(this.Controls[x]);
				}
			}
		}

		private void RecursivelyFormatForWinXP(Control control)
		{
			// For a control without children the count is zero, so the loop is skipped and the
			// recursion ends.
			for (int y = 0; y < control.Controls.Count; y++)
			{
				if (control.Controls[y].GetType().BaseType == typeof(ButtonBase))
				{ ((ButtonBase)control.Controls[y]).FlatStyle = FlatStyle.System; }
				if (control.Controls.Count > 0)
				{ RecursivelyFormatForWinXP(control.Controls[y]); }
			}
		}
	}
}
