// Stand-in for the Microsoft Agent ActiveX control and its interop types
// (AxAgentObjects.AxAgent, AgentObjects.IAgentCtlCharacterEx), which are not available here.
// It is a plain helper character: requests are queued and run one after another; each one is
// shown as a line of text in a small top-most window (the character's "balloon") and written to
// standard output. Clicking that window raises the control's ClickEvent.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxAgentObjects
{
	/// <summary>
	/// Handler of the control's ClickEvent.
	/// </summary>
	public delegate void _AgentEvents_ClickEventHandler(object sender, _AgentEvents_ClickEvent e);

	/// <summary>
	/// Data of a click on a character.
	/// </summary>
	public class _AgentEvents_ClickEvent
	{
		/// <summary>
		/// The id the clicked character was loaded under.
		/// </summary>
		public string characterID;

		public _AgentEvents_ClickEvent(string characterID)
		{
			this.characterID = characterID;
		}
	}

	/// <summary>
	/// The Agent control. It draws nothing on its form (the characters have windows of their
	/// own); it holds the loaded characters and raises their clicks.
	/// </summary>
	public class AxAgent : Control, ISupportInitialize
	{
		private AgentObjects.AgentCharacters characters;
		private AxHost.State ocxState;

		public AxAgent()
		{
			this.characters = new AgentObjects.AgentCharacters(this);
			this.Visible = false;
		}

		/// <summary>
		/// Raised when the user clicks a character.
		/// </summary>
		public event _AgentEvents_ClickEventHandler ClickEvent;

		/// <summary>
		/// The saved state of the control; kept, not used.
		/// </summary>
		public AxHost.State OcxState
		{
			get
			{
				return this.ocxState;
			}
			set
			{
				this.ocxState = value;
			}
		}

		/// <summary>
		/// The characters loaded into this control.
		/// </summary>
		public AgentObjects.AgentCharacters Characters
		{
			get
			{
				return this.characters;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void RaiseClickEvent(string characterID)
		{
			if (this.ClickEvent != null)
			{
				this.ClickEvent(this, new _AgentEvents_ClickEvent(characterID));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.characters.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

namespace AgentObjects
{
	/// <summary>
	/// A loaded character.
	/// </summary>
	public interface IAgentCtlCharacterEx
	{
		/// <summary>
		/// Screen position of the character's window.
		/// </summary>
		short Left { get; }
		short Top { get; }

		/// <summary>
		/// Queues showing the character.
		/// </summary>
		void Show(object Fast);

		/// <summary>
		/// Queues an animation by name.
		/// </summary>
		void Play(string Animation);

		/// <summary>
		/// Queues speaking a text (alternatives separated by '|', one chosen at random) and/or a
		/// sound file.
		/// </summary>
		void Speak(object Text, object Url);

		/// <summary>
		/// Queues a thought balloon.
		/// </summary>
		void Think(string Text);

		/// <summary>
		/// Queues a move to a screen position; Speed is the length of the move in milliseconds.
		/// </summary>
		void MoveTo(short x, short y, object Speed);

		/// <summary>
		/// Drops the queued and running requests of the given types ("Move", "Play", "Speak",
		/// "Get", "NonQueuedGet", comma separated), or of every type when Types is null.
		/// </summary>
		void StopAll(object Types);
	}

	/// <summary>
	/// The characters of one Agent control, by id.
	/// </summary>
	public class AgentCharacters : IDisposable
	{
		private AxAgentObjects.AxAgent agent;
		private Hashtable characters = new Hashtable();

		internal AgentCharacters(AxAgentObjects.AxAgent agent)
		{
			this.agent = agent;
		}

		/// <summary>
		/// Loads a character under an id. The stand-in needs no character file.
		/// </summary>
		public void Load(string CharacterID, object LoadKey)
		{
			this.characters.Add(CharacterID, new AgentCharacter(this.agent, CharacterID));
		}

		public IAgentCtlCharacterEx this[string CharacterID]
		{
			get
			{
				IAgentCtlCharacterEx character = (IAgentCtlCharacterEx)this.characters[CharacterID];
				if (character == null)
				{
					throw new ArgumentException("No character is loaded as '" + CharacterID + "'.");
				}
				return character;
			}
		}

		public void Dispose()
		{
			foreach (AgentCharacter character in this.characters.Values)
			{
				character.Dispose();
			}
			this.characters.Clear();
		}
	}

	/// <summary>
	/// The stand-in character: a queue of requests run one after another on a timer.
	/// </summary>
	public class AgentCharacter : IAgentCtlCharacterEx, IDisposable
	{
		private const int PlayTime = 1000;
		private const int MinSpeakTime = 2000;
		private const int SpeakTimePerChar = 70;

		private AxAgentObjects.AxAgent agent;
		private string characterID;
		private short left = 100;
		private short top = 100;
		private bool shown;
		private ArrayList queue = new ArrayList();
		private AgentRequest current;
		private Timer timer = new Timer();
		private AgentBalloon balloon;
		private Random random = new Random();

		internal AgentCharacter(AxAgentObjects.AxAgent agent, string characterID)
		{
			this.agent = agent;
			this.characterID = characterID;
			this.balloon = new AgentBalloon();
			this.balloon.Location = new Point(this.left, this.top);
			this.balloon.BalloonClick += new EventHandler(this.balloon_BalloonClick);
			this.timer.Tick += new EventHandler(this.timer_Tick);
		}

		public short Left
		{
			get
			{
				return this.left;
			}
		}

		public short Top
		{
			get
			{
				return this.top;
			}
		}

		public void Show(object Fast)
		{
			this.Queue(new AgentRequest("Show", "Play", null, 0, 0, PlayTime));
		}

		public void Play(string Animation)
		{
			this.Queue(new AgentRequest("Play", "Play", Animation, 0, 0, PlayTime));
		}

		public void Speak(object Text, object Url)
		{
			string text = Text == null ? "" : Text.ToString();
			string[] choices = text.Split('|');
			text = choices[this.random.Next(choices.Length)];
			if (Url != null && Url.ToString() != "")
			{
				text = (text + " [" + System.IO.Path.GetFileName(Url.ToString()) + "]").Trim();
			}
			this.Queue(new AgentRequest("Speak", "Speak", text, 0, 0, SpeakTime(text)));
		}

		public void Think(string Text)
		{
			this.Queue(new AgentRequest("Think", "Speak", Text, 0, 0, SpeakTime(Text)));
		}

		public void MoveTo(short x, short y, object Speed)
		{
			int time = Speed == null ? PlayTime : Convert.ToInt32(Speed);
			this.Queue(new AgentRequest("Move", "Move", null, x, y, time));
		}

		public void StopAll(object Types)
		{
			string types = Types == null ? null : "," + Types.ToString().Replace(" ", "").ToLower() + ",";
			for (int i = this.queue.Count - 1; i >= 0; i--)
			{
				if (((AgentRequest)this.queue[i]).IsOfType(types))
				{
					this.queue.RemoveAt(i);
				}
			}
			if (this.current != null && this.current.IsOfType(types))
			{
				this.RunNext();
			}
		}

		public void Dispose()
		{
			this.timer.Stop();
			this.timer.Dispose();
			this.balloon.Dispose();
		}

		private static int SpeakTime(string text)
		{
			int length = text == null ? 0 : text.Length;
			return Math.Max(MinSpeakTime, length * SpeakTimePerChar);
		}

		private void Queue(AgentRequest request)
		{
			this.queue.Add(request);
			if (this.current == null)
			{
				this.RunNext();
			}
		}

		/// <summary>
		/// Ends the running request and starts the next queued one, if any.
		/// </summary>
		private void RunNext()
		{
			this.timer.Stop();
			this.current = null;
			if (this.queue.Count == 0)
			{
				return;
			}
			this.current = (AgentRequest)this.queue[0];
			this.queue.RemoveAt(0);

			string line;
			switch (this.current.Action)
			{
				case "Show":
					this.shown = true;
					line = this.characterID + " appears";
					break;
				case "Play":
					line = this.characterID + " plays: " + this.current.Text;
					break;
				case "Speak":
					line = this.characterID + " says: " + this.current.Text;
					break;
				case "Think":
					line = this.characterID + " thinks: " + this.current.Text;
					break;
				default:
					this.left = this.current.X;
					this.top = this.current.Y;
					this.balloon.Location = new Point(this.left, this.top);
					line = this.characterID + " moves to " + this.left + ", " + this.top;
					break;
			}

			Console.Out.WriteLine(line);
			Console.Out.Flush();
			this.balloon.SetText(line);

			// The "Hide" animation takes the character off the screen; any later request brings
			// a shown character back.
			if (this.current.Action == "Play" && String.Compare(this.current.Text, "Hide", true) == 0)
			{
				this.balloon.Hide();
			}
			else if (this.shown)
			{
				this.balloon.Show();
				// Raised on every request too, for displays without a window manager to keep it
				// top-most.
				this.balloon.BringToFront();
			}

			this.timer.Interval = Math.Max(1, this.current.Time);
			this.timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			this.RunNext();
		}

		private void balloon_BalloonClick(object sender, EventArgs e)
		{
			this.agent.RaiseClickEvent(this.characterID);
		}
	}

	/// <summary>
	/// One queued request of a character.
	/// </summary>
	internal class AgentRequest
	{
		public string Action;
		public string Type;
		public string Text;
		public short X;
		public short Y;
		public int Time;

		public AgentRequest(string action, string type, string text, short x, short y, int time)
		{
			this.Action = action;
			this.Type = type;
			this.Text = text;
			this.X = x;
			this.Y = y;
			this.Time = time;
		}

		/// <summary>
		/// types is null (every type) or a lower-case list like ",play,speak,".
		/// </summary>
		public bool IsOfType(string types)
		{
			return types == null || types.IndexOf("," + this.Type.ToLower() + ",") >= 0;
		}
	}

	/// <summary>
	/// The character's window: a small borderless top-most box with the current line.
	/// </summary>
	internal class AgentBalloon : Form
	{
		private const int BalloonWidth = 240;
		private Label label;

		public event EventHandler BalloonClick;

		public AgentBalloon()
		{
			this.label = new Label();
			this.label.BackColor = Color.LightYellow;
			this.label.BorderStyle = BorderStyle.FixedSingle;
			this.label.Dock = DockStyle.Fill;
			this.label.Padding = new Padding(4);
			this.label.Click += new EventHandler(this.label_Click);
			this.Controls.Add(this.label);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.Size = new Size(BalloonWidth, 40);
		}

		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		public void SetText(string text)
		{
			this.label.Text = text;
			Size textSize = TextRenderer.MeasureText(text, this.label.Font, new Size(BalloonWidth - 12, 0), TextFormatFlags.WordBreak);
			this.Size = new Size(BalloonWidth, textSize.Height + 14);
		}

		private void label_Click(object sender, EventArgs e)
		{
			if (this.BalloonClick != null)
			{
				this.BalloonClick(this, EventArgs.Empty);
			}
		}
	}
}
