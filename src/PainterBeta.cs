/*
 * Drives an animated Microsoft Agent character as a talking helper for a drawing program, and
 * manages the program's working folders on disk. AgentPeedy takes an AxAgent control, builds
 * wave-file paths, hooks the character's click event and loads the character, greeting the user
 * only if loading succeeded. Most later requests check the peedyExists flag that Load sets. Most
 * AgentPeedy actions first call StopAll to clear queued requests, then queue animations and
 * speech, and call StopAll again if anything throws. AssistKid creates and deletes a temp folder
 * by path, while AssistMom creates the MyDrawings and Temp folders under the application path,
 * empties Temp, and deletes files listed on the parent form, reporting failures through Error
 * methods instead of throwing.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using AgentObjects;
using AxAgentObjects;
using PainterBeta;

namespace PainterBeta
{
	/// <summary>
	/// Summary description for AgentPeedy.
	/// </summary>
	public class AgentPeedy
	{
	
		#region Properties
		/// <summary>
		/// The hosting Agent control passed to the constructor. Its Characters collection loads the
		/// character, and its ClickEvent is handled at the end of the class.
		/// </summary>
		private AxAgent theAgent;
		/// <summary>
		/// Character interface fetched in Load. It stays null if loading fails, which is why most
		/// methods check peedyExists before using it.
		/// </summary>
		private IAgentCtlCharacterEx peedy;

		private string appPath;

		/// <summary>
		/// Folder of wave files under the application base folder. Setup fills in the paths below,
		/// and they are handed to Speak as recorded audio or to Sound.Play.
		/// </summary>
		private string wavPath;
		private string problemWav;
		private string allisayWav;
		private string moneypitWav;
		private string smartmanWav;
		private string autodestructWav;
		private string applauseWav;
		private string clapWav;
		private string explodeWav;

		/// <summary>
		/// Stays false until the longer introduction in ContextHelpClicked finishes without an
		/// exception. After that, the shorter reminder plays instead.
		/// </summary>
		private bool helpBarClicked;
		/// <summary>
		/// Backing field for the peedyExists property.
		/// </summary>
		private bool isCreated;

		/// <summary>
		/// AgentPeedy Help String Summaries
		/// </summary>
		private string one = "Click here to create a new drawing!";
		/// <summary>
		/// Each help text here is named for the tip number PeedyMenuHelp speaks it under. For
		/// example, nine is spoken for tip 9 and twentyone for tip 21.
		/// </summary>
		private string two = "Use this to open photos or drawings in your My Drawings folder!";
		private string four = "Click on this to keep changes you have made!";
		private string five = "Use this to make a copy of your drawing with a different name!";
		private string seven = "The Conversion Wizard can make a copy of your drawing in a different format. It's great for special needs!";
		private string nine = "This will line your open drawings up in a nice row!";
		private string ten = "This will line your drawings up from top to bottom.";
		private string eleven = "This will line your drawings up from side to side!";
		private string thirteen = "Use this to erase a change you have made.";
		private string fourteen = "Use this to put back a change you erased!";
		private string fifteen = "You can use this to show or hide the color palette!";
		private string seventeen = "If you want to throw away a drawing, this will nuke it forever!";
		private string eighteen = "Use this to make changes to the paint brush you are using.";
		private string nineteen = "Use this to select the type of drawing you would like to use.";
		private string twenty = "You can select drawings and photos, then view them in a slide show. It's fun, so give it a try!";
		private string twentyone = "Click here, then click on your drawing to match the color you want to use!";
		private string twentytwo = "Click here to close the front most drawing.";
		private string twentythree = "This will rotate your drawing clockwise!";
		private string twentyfive = "This will flip your drawing side to side!";
		private string twentysix = "This will flip your drawing upside down!";
		private string twentyseven = "This will give you a lot of information about your photos. It's great for digital images!";
		private string twentyeight = "You can make your drawings larger or smaller!";
		private string twentynine = "This will help you print out your drawing.";
		private string thirty = "You can select part of your drawing, and the wizard will make a new image from it!";
		private string thirtyone = "You can select part of your drawing, and the wizard will help you paste it on another drawing!";
		private string thirtythree = "Use this to erase all changes from the last time you saved your work.";
		private string thirtyfour = "You can look around your computer, select images and drawings, and the wizard will copy them to your My Drawings folder!";
		private string thirtysix = "Use this to put words, letters or symbols on your drawing. Try it out, it's fun!";
		/// <summary>
		/// Spoken through DefaultHelp for any tip number the switch in PeedyMenuHelp does not list.
		/// </summary>
		private string defaultString = "There doesn't seem to be anything I can tell you about this. Sorry!";
		#endregion

		#region Constructor
		/// <summary>
		/// Wave paths are built first, then the click handler is attached and the character loaded.
		/// The handler is attached even when loading later fails.
		/// </summary>
		public AgentPeedy(AxAgent parentAgent)
		{
			theAgent = parentAgent;
			Setup();
			Initialize();
		}

		private void Setup()
		{
			// ApplicationBase is the program's base folder, so the Wavs folder is looked up there
			// rather than in the current working directory.
			appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString();

			// For a base folder of C:\App\, this gives C:\App\Wavs, and problemWav becomes
			// C:\App\Wavs\problem.wav.
			wavPath = System.IO.Path.Combine(appPath,"Wavs");
			problemWav = System.IO.Path.Combine(wavPath,"problem.wav");
			allisayWav = System.IO.Path.Combine(wavPath,"allisay.wav");
			moneypitWav = System.IO.Path.Combine(wavPath,"moneypit.wav");
			smartmanWav = System.IO.Path.Combine(wavPath,"smartman.wav");
			autodestructWav = System.IO.Path.Combine(wavPath,"1autodestruct.wav");
			applauseWav = System.IO.Path.Combine(wavPath,"applause.wav");
			clapWav = System.IO.Path.Combine(wavPath,"clap.wav");
			explodeWav = System.IO.Path.Combine(wavPath,"explode.wav");

		}

		private void Initialize()
		{

			// Attached before Load, so clicks are handled whether or not the character loads. The
			// handler's catch absorbs the failure when it does not.
			theAgent.ClickEvent += new _AgentEvents_ClickEventHandler(theAgent_ClickEvent);

			Load();
		}


		public void Load()
		{
			try
			{
				// Loads the character file under the key "Peedy", then reads it back by that same
				// key. A failure in either step lands in the catch below and leaves peedyExists
				// false.
				theAgent.Characters.Load("Peedy",(object)"peedy.acs");
				peedy = theAgent.Characters["Peedy"];
				peedyExists = true;
			}
			catch(Exception e)
			{
				// The exception's own message is shown first, followed by this install advice, in
				// a single message box.
				string missingFiles = " Either Microsoft Agent2.0 or the character Peedy have not been installed, have been moved or deleted, or have been corrupted. "+
					"Please reinstall MSagent.exe and Peedy.exe. ";
				MessageBox.Show(e.Message+missingFiles,"Files Missing!");
				peedyExists = false;
			}
			
			// Greet uses peedy directly, so it runs only after a successful load.
			if(peedyExists)
			{
				Greet();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Set only by Load. StopAll and most public methods check it, so with no character they do
		/// nothing.
		/// </summary>
		public bool peedyExists
		{
			get
			{
				return isCreated;
			}
			set
			{
				isCreated = value;
			}
		}
		/// <summary>
		/// Agent requests are queued, so these calls return quickly and the character performs them
		/// in order. Show(false) plays the showing animation rather than appearing at once. The
		/// move to screen point (540, 200) with speed 1000 runs between the first and second
		/// speech.
		/// </summary>
		public void Greet()
		{
			try 
			{
				peedy.Show(false);
				peedy.Play("Greet");
				peedy.Speak("Hi there, I'm Peedy! I'm here to be your drawing buddy.",null);
				peedy.MoveTo(540, 200, 1000);
				peedy.Speak("There, that's better.", null);
				peedy.Play("Explain");
				peedy.Speak("You can move me if I get in the way. Just click on my beak, hold the button down and move me around!", null);
				peedy.Play("GestureRight");
				peedy.Speak("To start drawing, just click on the yellow happy face!", null);
				peedy.Play("Pleased");
			}
			catch(Exception e)
			{
				StopAll();
			}
		}

		/// <summary>
		/// Uses peedy directly without the peedyExists check, so it needs a loaded character.
		/// </summary>
		public void TestPeedy()
		{
			peedy.Speak("This is a test.", null);
		}
		/// <summary>
		/// Queues a long demonstration of animations and speech all at once. Nothing clears earlier
		/// requests first, so it plays after whatever is already queued.
		/// </summary>
		public void Test ()
		{

			object characterID;
			object animationResponse;

			if(peedyExists)
			{

				peedy.Speak("Here are some things I can do.",null);
				//Acknowledge
				peedy.Play("Acknowledge");
				peedy.Speak("Acknowledge something.", null);

				//Alert
				//** "May require a good deal of processing"
				peedy.Play("Alert");

				//Announce
				//** Alternative to simply speaking
				peedy.Play("Announce");
				peedy.Speak("I can make an Announcement!", null);

				//Blink
				peedy.Play("Blink");
				peedy.Speak("I can Blink.", null);

				//Confused
				peedy.Play("Confused");
				peedy.Speak("Sometimes I get confused. Don't you?", null);
				peedy.Play("Blink");
				peedy.Speak("If you do well, I'll let you know!", null);

				//Congratulate
				peedy.Play("Congratulate");
				peedy.Play("Blink");
				//Decline
				peedy.Play("Decline");
				peedy.Speak("But you can decline the award.", null);

				//DoMagic
				peedy.Play("DoMagic1");
				peedy.Speak("I can Do Magic, too!", null);
				peedy.Play("DoMagic2");

				//Explain
				//*** Gesture w/ Explain option
				peedy.Play("Explain");
				peedy.Speak("I can Explain just about anything!",null);
				peedy.Speak("I can gesture up, down, right or left.", null);
				peedy.Play("GestureLeft");

				//GetAttention
				peedy.Speak("I can get your attention if I need to.", null);
				peedy.Play("GetAttention");

				//I can eat!
				peedy.Speak("I can eat a cracker!", null);
				peedy.Play("Idle2_2");

				//DontRecognize
				//*** Gestures w/ DontRecognize option
				peedy.Play("DontRecognize");
				peedy.Speak("If I don't want you to recognize me...", null);
				peedy.Speak("I'll just put on my shades!", null);

				//Bored
				peedy.Speak("Sometimes I get bored.", null);
				peedy.Play("Surprised");

				//Look Left
				//*** Gestures w/ Look option
				peedy.Speak("I can look in any direction.", null);
				peedy.Play("LookLeft");

				//MoveTo
				peedy.Speak("I can sure move around too!", null);
				// Convert.ToInt16 narrows the sums because MoveTo takes short coordinates. Both
				// targets use Left and Top as read when each line runs. If the character is still
				// at (600, 300) when both lines run, the targets are (550, 250) and then (650,
				// 350).
				peedy.MoveTo(Convert.ToInt16(peedy.Left - 50),Convert.ToInt16(peedy.Top -50),1000);
				peedy.Play("Pleased");
				peedy.MoveTo(Convert.ToInt16(peedy.Left + 50),Convert.ToInt16(peedy.Top + 50),1000);

				//Process
				//*** Block w/ Process option
				peedy.Speak("I can compute things for you.", null);
				peedy.Play("Process");

				//Read
				peedy.Speak("I can even read to you!",null);
				peedy.Play("Read");
				peedy.Speak("Mary had a little lamb...", null);
				peedy.Play("ReadReturn");

				//Search
				peedy.Speak("I can find things for you...", null);
				peedy.Play("Search");

				//Suggest
				peedy.Speak("Sometimes I have a grape idea!", null);
				peedy.Play("Wave");
				peedy.Speak("I have a plan!", null);
				peedy.Play("Suggest");

				//Surprised
				//*** Gestures w/ Surprised
				peedy.Play("Surprised");
				peedy.Speak("Now that's surprising!", null);

				//Think
				peedy.Think("Now I wonder what to do next...");

				//Goodbye
				peedy.Speak("I better write down these good ideas.", null);
				peedy.Play("Write");
				peedy.Speak("Well, so long for now. See you again soon!", null);
				peedy.Play("Wave");
				peedy.Play("Hide");
			}
		}


		/// <summary>
		/// This method will let the user know that the program is not licensed.
		/// </summary>
		public void trialExpired()
		{
			// These five lines are spoken in this order, with animations between them, after the
			// queue is cleared.
			string gotLicense = "Uh oh. It looks like the trial period has expired.";
			string yesLicense = "You can obtain a license right now!";
			string yesLicense2 = "Just follow the blue link to Brightway Studio, or go to brightway dot example.";
			string noLicense = "You can register later. Just click Help and then click Register.";
			string noLicense2 = "Hurry now! I'll see you again!";

			if(peedyExists)
			{
				try
				{

					// Clears queued requests first so the notice is not delayed behind an earlier
					// sequence.
					StopAll();
					
					peedy.Play("Surprised");
					peedy.Play("Read");
					peedy.Speak(gotLicense, null);

					peedy.Play("ReadReturn");

					// Moves to screen point (440, 200) before explaining the licensing choices.
					peedy.MoveTo(440, 200, 1000);

					peedy.Play("Process");
					peedy.Speak(yesLicense, null);
					peedy.Play("Explain");
					peedy.Speak(yesLicense2, null);
					peedy.Play("GestureRight");
					peedy.Speak(noLicense, null);
					peedy.Play("Wave");
					peedy.Speak(noLicense2, null);
					peedy.Play("Hide");


				}
				catch(Exception err)
				{
					StopAll();
				}
			}
		}

		/// <summary>
		/// Empty text with a wave file path makes Speak play the recorded audio rather than
		/// synthesized speech. Allisay, Moneypit and Smartman follow the same pattern with
		/// different animations around their own wave file.
		/// </summary>
		public void Problem()
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("GetAttention");
					peedy.Speak("",problemWav);
				}
				catch(Exception err)
				{
					StopAll();
				}
			}
		}
		public void Allisay()
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Uncertain");
					peedy.Speak("",allisayWav);
				}
				catch(Exception err)
				{
					StopAll();
				}
			}
		}
		/// <summary>
		/// The Pleased animation is queued after the audio, so it plays once the recording
		/// finishes.
		/// </summary>
		public void Moneypit()
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Announce");
					peedy.Speak("",moneypitWav);
					peedy.Play("Pleased");

				}

				catch(Exception err)
				{
					StopAll();
				}
			}
		}
		/// <summary>
		/// Confused leads into the recording and Uncertain follows it.
		/// </summary>
		public void Smartman()
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Confused");
					peedy.Speak("", smartmanWav);
					peedy.Play("Uncertain");
				}
				catch(Exception err)
				{
					StopAll();
				}
			}
		}
		/// <summary>
		/// Plays the file through the Sound class, where SND_FILENAME marks the argument as a file
		/// path. It does not use the character, so it plays even when peedyExists is false, as do
		/// Clap and Applause.
		/// </summary>
		public void Explode()
		{
				Sound.Play(explodeWav, PlaySoundFlags.SND_FILENAME);
		}
		public void Clap()
		{
				Sound.Play(clapWav, PlaySoundFlags.SND_FILENAME);
		}
		public void Applause()
		{
				Sound.Play(applauseWav, PlaySoundFlags.SND_FILENAME);
		}

		/// <summary>
		/// Maps a menu tip number to a text and one of the Help animation sets. Several numbers
		/// share a set; for example, 9, 10 and 11 all use Help3, each with its own text. Unlisted
		/// numbers, such as 3, 6, 8, 12, 16, 24, 32, 35 or any negative, reach DefaultHelp.
		/// </summary>
		public void PeedyMenuHelp(int theSender)
		{
			int tipNumber = theSender;

			switch(tipNumber)
			{
				case 1:
					Help2(one);
					break;
				case 2:
					Help5(two);
					break;
				case 4:
					Help6(four);
					break;
				case 5:
					Help6(five);
					break;
				case 7:
					Help7(seven);
					break;
				case 9:
					Help3(nine);
					break;
				case 10:
					Help3(ten);
					break;
				case 11:
					Help3(eleven);
					break;
				case 13:
					Help8(thirteen);
					break;
				case 14:
					Help9(fourteen);
					break;
				case 15:
					Help1(fifteen);
					break;
				case 17:
					Help10(seventeen);
					break;
				case 18:
					Help5(eighteen);
					break;
				case 19:
					Help8(nineteen);
					break;
				case 20:
					Help5(twenty);
					break;
				case 21:
					Help4(twentyone);
					break;
				case 22:
					Help2(twentytwo);
					break;
				case 23:
					Help1(twentythree);
					break;
				case 25:
					Help2(twentyfive);
					break;
				case 26:
					Help2(twentysix);
					break;
				case 27:
					Help1(twentyseven);
					break;
				case 28:
					Help6(twentyeight);
					break;
				case 29:
					Help11(twentynine);
					break;
				case 30:
					Help7(thirty);
					break;
				case 31:
					Help9(thirtyone);
					break;
				case 33:
					Help10(thirtythree);
					break;
				case 34:
					Help10(thirtyfour);
					break;
				case 36:
					Help11(thirtysix);
					break;
				default:
					DefaultHelp(defaultString);
					break;
			}
		}

		/// <summary>
		/// The first call with a loaded character plays the longer introduction and sets
		/// helpBarClicked at its end. Later calls play the short reminder. If the introduction
		/// throws before the flag is set, the flag stays false and the next call tries the
		/// introduction again.
		/// </summary>
		public void ContextHelpClicked()
		{
			if(peedyExists)
			{
				// Clears any running sequence before either branch queues its own.
				StopAll();
			
				//First click is visual only no animation or sounds.
				if(helpBarClicked)
				{
					try
					{
						peedy.Play("Alert");
						peedy.Play("Explain");
						peedy.Speak("Just click on the menu item you have a question about, and I'll try to help!",null);
						peedy.Play("Pleased");
					}
					catch(Exception e)
					{
						StopAll();
					}

				}
				else
				{
					try
					{
						peedy.Play("Announce");
						peedy.Speak("You saw the button change, and that means you can ask for help.",null);
						peedy.Play("GestureUp");
						peedy.Speak("Click on any menu item and I'll try to help you with it!",null);
						peedy.Play("Explain");
						peedy.Speak("When you have a window open and you see a question mark at the very top, click on it, then click on the item you have a question about.", null);
						peedy.Play("Suggest");
						peedy.Speak("I'll try to help!",null);
						peedy.Play("Pleased");
						// Reached only if every call above it succeeded.
						helpBarClicked = true;
					}
					catch(Exception e)
					{
						StopAll();
					}

				}
			}
		}

		/// <summary>
		/// For use when menu item to display help is not recognized
		/// </summary>
		/// <param name="talk"></param>
		public void DefaultHelp(string talk)
		{
			// The Confused and Sad animations frame the text to signal that no tip exists for the
			// item.
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Confused");
					peedy.Speak(talk,null);
					peedy.Play("Sad");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		/// <summary>
		/// Help1 through Help13 share one pattern. Each checks peedyExists, clears the queue,
		/// queues opening animations, speaks the given text and queues closing animations. On any
		/// exception it clears the queue again. They differ only in the animations chosen.
		/// </summary>
		public void Help1(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Read");
					peedy.Speak(talk,null);
					peedy.Play("ReadReturn");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		public void Help2(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Explain");
					peedy.Speak(talk,null);
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		public void Help3(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Alert");
					peedy.Play("GestureRight");
					peedy.Speak(talk,null);
					peedy.Play("Acknowledge");
				}
				catch(Exception e)
				{
					StopAll();
				}

			}
		}
		public void Help4(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Announce");
					peedy.Speak(talk,null);
					peedy.Play("LookDownBlink");
					peedy.Play("LookDownReturn");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		public void Help5(string talk)
		{
			if(peedyExists)
			{
				try
				{
					// Of the help variants, this one queues the most animations: GetAttention and
					// its return, then LookDownBlink and its return.
					StopAll();
					peedy.Play("GetAttention");
					peedy.Speak(talk,null);
					peedy.Play("GetAttentionReturn");
					peedy.Play("LookDownBlink");
					peedy.Play("LookDownReturn");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		public void Help6(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Alert");
					peedy.Play("Write");
					peedy.Speak(talk,null);
					peedy.Play("WriteReturn");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		public void Help7(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("DoMagic1");
					peedy.Speak(talk,null);
					peedy.Play("LookUpBlink");
					peedy.Play("LookUpReturn");
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		public void Help8(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("LookUpBlink");
					peedy.Play("GestureRight");
					peedy.Speak(talk,null);
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		public void Help9(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("LookUpBlink");
					peedy.Play("GestureLeft");
					peedy.Speak(talk,null);
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		public void Help10(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("DoMagic2");
					peedy.Speak(talk,null);
					peedy.Play("LookUpBlink");
					peedy.Play("LookUpReturn");
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		public void Help11(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Write");
					peedy.Speak(talk,null);
					peedy.Play("WriteReturn");
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}

		}
		public void Help12(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Decline");
					peedy.Speak(talk,null);
					peedy.Play("Uncertain");
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		public void Help13(string talk)
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Process");
					peedy.Play("Blink");
					peedy.Speak(talk,null);
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		/// <summary>
		/// Use this method when a user calls up a tool and there is already a work area or other tool open
		/// </summary>
		public void TooMany()
		{
			// Spoken after the queue is cleared, with GetAttention and DontRecognize played first.
			string statementCorrection = "Sorry, you have plenty of pictures open already! You must close one before you can start another. ";
			if(peedyExists)
			{
				try
				{
					StopAll();

					peedy.Play("GetAttention");
					peedy.Play("DontRecognize");
					peedy.Speak(statementCorrection,null);
					peedy.Play("Pleased");
				}
				catch(Exception e)
				{
					StopAll();
				}

			}
		}
		/// <summary>
		/// This method enables me to call a Peedy animation through a public string
		/// </summary>
		/// <param name="play"></param>
		public void Play(string play)
		{
			// The animation name is passed to the character as given, and any exception from that
			// call is absorbed by the catch.
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play(play);
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		/// <summary>
		/// This method enables me to call a Peedy voice through a public string
		/// </summary>
		/// <param name="speak"></param>
		public void Speak(string speak)
		{
			if(peedyExists)
			{
				// Only the exact empty string is skipped. A null is not equal to "", so it reaches
				// peedy.Speak.
				if(speak == "")
				{
				}
				else
				{
					try
					{
						StopAll();
						peedy.Speak(speak,null);
					}
					catch(Exception e)
					{
						StopAll();
					}

				}
			}
		
		}
		public void Search()
		{
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Search");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}

		/// <summary>
		/// Method to make Peedy show a thought - useful for status to user
		/// </summary>
		/// <param name="think"></param>
		public void Think(string think)
		{
			// The Think animation is queued ahead of the thought balloon text.
			if(peedyExists)
			{
				try
				{
					StopAll();
					peedy.Play("Think");
					peedy.Think(think);
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		
		}

		/// <summary>
		/// Method to make Peedy show the thought without an animation - for less annoying status updates and mistakes.
		/// </summary>
		/// <param name="thoughts"></param>
		public void Thinking(string thoughts)
		{
			if(peedyExists)
			{
				try
				{		
					// An empty thought skips StopAll, so queued requests keep running, but Think
					// is still called with the empty text.
					if(thoughts == "")
					{
					}
					else
					{
						StopAll();
					}
					peedy.Think(thoughts);
				}
				catch(Exception err)
				{
					StopAll();
				}
			}
		}

		/// <summary>
		/// This method is a catch all and all purpose - stops every queued request.
		/// </summary>
		public void StopAll()
		{
			// Clears each request type by name. The catch stays empty because other methods call
			// StopAll from inside their own catch blocks, and an exception here would escape those
			// handlers.
			if(peedyExists)
			{
				try
				{
					peedy.StopAll("Get");
					peedy.StopAll("NonQueuedGet");
					peedy.StopAll("Move");
					peedy.StopAll("Play");
					peedy.StopAll("Speak");
				}
				catch(Exception e)
				{

				}
			}
		}
		/// <summary>
		/// Stops only queued moves. A failure falls back to clearing every queue.
		/// </summary>
		public void StopMove()
		{
			if(peedyExists)
			{
				try
				{
					peedy.StopAll("Move");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		public void StopPlay()
		{
			if(peedyExists)
			{
				try
				{
					peedy.StopAll("Play");
				}
				catch(Exception e)
				{
					StopAll();
				}
			}
		}
		/// <summary>
		/// Unlike StopMove and StopPlay, a failure here is ignored rather than followed by StopAll.
		/// </summary>
		public void StopSpeak()
		{
			if(peedyExists)
			{
				try
				{
					peedy.StopAll("Speak");
				}
				catch(Exception e)
				{
					//Probably optional. Useful for interrupting an idle sequence	
				}
			}
		}

		#endregion

		#region Event Handlers
		//Handles the Click Event
		private void theAgent_ClickEvent(object sender, _AgentEvents_ClickEvent e)
		{
			try
			{
				// StopAll checks peedyExists, so with no character it does nothing. The following
				// call then throws and lands in the catch.
				StopAll();
				peedy.Play("Alert");
				// The vertical bars separate alternative lines, and Agent speaks one of them
				// chosen at random on each click.
				peedy.Speak ("That tickles!|Stop poking me!|Okay, stop now!",null);
				peedy.Play("Pleased");
			}
			catch(Exception err)
			{
				StopAll();
			}
		}

		#endregion

	}


	/// <summary>
	/// Summary description for AssistKid.
	/// </summary>
	public class AssistKid
	{

		#region Properties
		//The master window object
		private Message msg;

		#endregion



		#region Constructor
		public AssistKid()
		{

		}

		private void Setup()
		{
			msg = new Message();	//handles all the popup windows for user input
		}
		#endregion

		#region Methods
		/// <summary>
		/// This method makes the windows temporary folder for all opened and copied work.
		/// </summary>
		/// <param name="TempPath"></param>
		/// <returns></returns>
		public bool CreateTemp(string TempPath)
		{
			// Make the app temp folder

			bool createdTemp = false;

			// Returns true when the folder already exists or is created, and false when creation
			// throws. The catches run from specific to general, as C# requires, so each kind of
			// failure reaches its own Error report.
			if(!System.IO.Directory.Exists(TempPath))
			{
				try
				{
					System.IO.Directory.CreateDirectory(TempPath);
					createdTemp = true;
				}
				catch(UnauthorizedAccessException e)
				{
					Error.UnauthorizedAccess(e);
					return createdTemp;
				}
				catch(System.IO.IOException e)
				{
					Error.IOexception(e);
					return createdTemp;
				}
				catch(Exception e)
				{
					Error.Generic(e);
					return createdTemp;
				}
				
			}
			else
			{
				createdTemp = true;
			}

			return createdTemp;

		}
		/// <summary>
		/// Use this method to erase the temp folder and the temp processing files contained.
		/// </summary>
		/// <param name="TempPath"></param>
		public void DeleteTemp(string TempPath)
		{
			// Deletes only top-level files, then removes the folder with the non-recursive
			// Directory.Delete, which throws if a subfolder remains. Any failure ends the attempt
			// silently, leaving whatever was not yet removed.
			if(System.IO.Directory.Exists(TempPath))
			{
				System.IO.DirectoryInfo getTemp = new System.IO.DirectoryInfo(TempPath);
				try
				{
					foreach(System.IO.FileInfo fi in getTemp.GetFiles())
					{
						System.IO.File.Delete(fi.FullName);
					}
					System.IO.Directory.Delete(TempPath);
				}
				catch(Exception e)
				{
					//Could not delete the temp folder and its contents.
				}
			}
		}

		#endregion

		#region Event Handlers
		#endregion

	}

	/// <summary>
	/// Summary description for AssistMom.
	/// </summary>
	public class AssistMom
	{

		#region Properties
		//The parent window
		private ParentForm mom;

		//The master window object
		private MenuHandler mh;
		private Message msg;

		//The application's path
		private string appPath;
		#endregion
		#region Constructors
		/// <summary>
		/// AppPath is the base under which the MyDrawings and Temp folders are built.
		/// </summary>
		public AssistMom (string AppPath)
		{
			appPath = AppPath;
			Setup();
		}

		private void Setup()
		{
			// Reads the static parentWindow from ParentForm. DeleteMarkedImages takes its list of
			// files to delete from this object.
			mom = ParentForm.parentWindow;	//pull the parent form object into view
			mh = new MenuHandler();		//set up an instance of the menu handler
			msg = new Message();		//handles all the popup windows for user input
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates our MyDrawings folder, this is where we will save everything we draw!
		/// </summary>
		public void SetMyDrawings()
		{
			//Sees if our MyDrawings folder exists.
			string myDrawings = System.IO.Path.Combine(appPath,"MyDrawings");
			System.IO.DirectoryInfo diMyDrawings = new System.IO.DirectoryInfo(myDrawings);

			// The notice is shown before the folder is created, so the user sees it even if
			// creation then fails and is reported through Error.
			if(!diMyDrawings.Exists)
			{
				msg.Setup("Your MyDrawings folder has been deleted or moved. This is a necessary folder so a new one is being created.", false);
				msg.ShowDialog();
				try
				{
					System.IO.Directory.CreateDirectory(myDrawings);
				}
				catch (UnauthorizedAccessException ex)
				{
					string Reason = "You do not have file permissions. See your administrator. ";
					Error.UnauthorizedAccess(Reason,ex);
				}
				catch(System.IO.IOException e)
				{
					string Reason = "There is a problem with accessing files on your computer. See your Administrator. ";
					Error.IOexception(Reason,e);
				}
				catch(Exception e)
				{
					string Reason = "There is a problem with accessing files on your computer. See your Administrator. ";
					Error.Generic(Reason, e);
				}

			}

		}
		/// <summary>
		/// Make the app temp folder
		/// </summary>
		public void SetTempFolder()
		{
			// A missing Temp folder is created empty, and an existing one is emptied through
			// DeleteTempCopies, so either way Temp starts without leftovers unless a deletion
			// fails. An IOException has no catch of its own here and goes to the general one.
			string tempPath = System.IO.Path.Combine(appPath,"Temp");
			if(!System.IO.Directory.Exists(tempPath))
			{
				try
				{
					System.IO.Directory.CreateDirectory(tempPath);
				}
				catch (UnauthorizedAccessException ex)
				{
					string Reason = "The Temp folder could not be created. You do not have file permissions. See your administrator. ";
					Error.UnauthorizedAccess(Reason,ex);
				}
				catch(Exception e)
				{
					string Reason = "The Temp folder could not be created. There is a problem with your computer. ";
					Error.Generic(Reason, e);
				}
			}
			else
			{
				DeleteTempCopies(tempPath);
			}
		}

		/// <summary>
		/// Subfolders are removed recursively first, then top-level files. The first exception ends
		/// both loops, leaving the remaining entries in place, and is reported through Error.
		/// </summary>
		public void DeleteTempCopies(string tempFolderPath)
		{
			if(System.IO.Directory.Exists(tempFolderPath))
			{
				System.IO.DirectoryInfo diTemp = new System.IO.DirectoryInfo(tempFolderPath);
				try
				{
					foreach(System.IO.DirectoryInfo di in diTemp.GetDirectories())
					{
						System.IO.Directory.Delete(di.FullName,true);
					}
					foreach(System.IO.FileInfo fi in diTemp.GetFiles())
					{
						System.IO.File.Delete(fi.FullName);
					}
					

				}
				catch(UnauthorizedAccessException e)
				{
					Error.UnauthorizedAccess(e);
				}
				catch(System.IO.IOException e)
				{
					Error.IOexception(e);
				}
				catch(Exception e)
				{
					Error.Generic(e);
				}
			}
		}

		/// <summary>
		/// Deletes each path in the parent form's deleteList exactly as given. The list itself is
		/// not cleared here.
		/// </summary>
		public void DeleteMarkedImages()
		{

			string myDrawings = System.IO.Path.Combine(appPath,"MyDrawings");

			// A file that throws is reported and the rest of the list is still deleted. A file
			// that does not exist does not throw in File.Delete.
			foreach(string fName in mom.deleteList)
			{
				try
				{
					System.IO.File.Delete(fName);
				}
				catch(Exception e)
				{
					Error.Generic(e);
				}
			}
		}
		
		#endregion

		#region Event Handlers
		#endregion



	}
}
