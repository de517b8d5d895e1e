/*
 * Tests that drive the main window as a user would. Each test runs inside Ui.Run, opens ParentForm
 * through App.Start, and queues dialog answers with Ui.Expect before the click that opens the
 * dialog. It then clicks commands by name and checks command states, files on disk, pixels and
 * what Peedy says. Heard captures Peedy's speech by redirecting Console.Out and pumping messages
 * until an expected line appears or time runs out. Helpers build the inputs on disk: plain
 * pictures, a drawing with a red quarter, and a JPEG with hand-written EXIF tags. Tests that
 * shorten the trial set GFPversion 30 days ahead in finally blocks, so later starts are not locked
 * out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxAgentObjects;
using C1.Win.C1Command;
using Xunit;

namespace PainterBeta.Tests
{
	/// <summary>
	/// The main window's own jobs: context help, About, Register and the trial, exit, the helper
	/// character, printing, window layout, the slide show and image properties.
	/// </summary>
	public class AppTests
	{
		[Fact]
		public void ContextHelpSpeaksTheCommandsHelpInsteadOfRunningIt()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				C1Command help = App.Command(mom, "helpBarButton");
				App.Click(mom, "helpBarButton");
				// Image 24 is what the help button shows while help mode is on; once one command
				// has been explained it goes back to 12.
				Assert.Equal(24, help.ImageIndex);

				bool opened = false;
				// The open dialog is queued only to catch a slide show that runs in help mode: the
				// answer records it and closes the dialog instead of leaving it waiting.
				Ui.Expect<OpenFile>(f => { opened = true; f.Close(); });
				// Heard pumps messages until the help sentence appears, giving up after its
				// default 6000 ms.
				string said = Heard(() => App.Click(mom, "canvasSlideShow"), "view them in a slide show");

				Assert.Contains("Peedy says: You can select drawings and photos, then view them in a slide show.", said);
				Assert.False(opened, "the command ran in help mode");
				Assert.Equal(12, help.ImageIndex);
				App.Stop(mom);
			});
		}

		[Fact]
		public void HelpButtonExplainsAtLengthOnceAndASecondClickLeavesHelpMode()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				C1Command help = App.Command(mom, "helpBarButton");
				string said = Heard(() => App.Click(mom, "helpBarButton"), "You saw the button change");
				Assert.Contains("You saw the button change", said);

				// A second click leaves help mode without explaining a command. The button shows
				// 12 again and the next command really runs.
				App.Click(mom, "helpBarButton");
				Assert.Equal(12, help.ImageIndex);
				bool opened = false;
				Ui.Expect<OpenFile>(f => { opened = true; f.Close(); });
				App.Click(mom, "canvasSlideShow");
				Assert.True(opened, "the command did not run after help mode ended");

				// Entering help mode again gives only the short instruction. The long explanation
				// is given once per run.
				said = Heard(() => App.Click(mom, "helpBarButton"), "Just click on the menu item");
				Assert.Contains("Just click on the menu item you have a question about", said);
				Assert.DoesNotContain("You saw the button change", said);
				App.Stop(mom);
			});
		}

		[Fact]
		public void AboutShowsTheNameAndNotRegistered()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				string shown = null;
				// The answer reads the dialog's text before closing it with OK, so the asserts can
				// check it after the click returns.
				Ui.Expect<about>(f => { shown = Ui.Text(f); f.DialogResult = DialogResult.OK; });
				App.Click(mom, "menuAbout");
				Assert.Contains("Grandmommy's Finger Painter", shown);
				Assert.Contains("not registered", shown);
				App.Stop(mom);
			});
		}

		[Fact]
		public void RegisterRefusesTheKeyAndChangesNothing()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				// Messages are cleared first so that Single counts only what this registration
				// produced.
				Ui.Messages.Clear();
				Ui.Expect<Register>(f => AnswerRegister(f, "ABCD-1234-EFGH"));
				App.Click(mom, "menuRegister");
				// The licence check this program uses refuses every key, so exactly one refusal
				// message is expected and no menu changes state.
				Assert.Single(Ui.Messages);
				Assert.Contains("not accepted", Ui.Messages[0]);
				Assert.True(App.Command(mom, "menuRegister").Enabled);
				Assert.True(App.Command(mom, "menuFile").Enabled);
				Assert.True(App.Command(mom, "menuCanvas").Enabled);

				// Cancel asks nothing and tells nothing.
				Ui.Messages.Clear();
				bool asked = false;
				Ui.Expect<Register>(f => { asked = true; f.DialogResult = DialogResult.Cancel; });
				App.Click(mom, "menuRegister");
				Assert.True(asked);
				Assert.Empty(Ui.Messages);
				Assert.True(App.Command(mom, "menuRegister").Enabled);
				App.Stop(mom);
			});
		}

		[Fact]
		public void ExpiredTrialDisablesFileAndCanvasAndARefusedKeyKeepsThemDisabled()
		{
			Ui.Run(() =>
			{
				// SaveSettingsEndingOn starts and stops its own window, so these settings are
				// already stored when the window under test starts.
				SaveSettingsEndingOn(DateTime.Today.AddDays(-1));
				Ui.Messages.Clear();
				bool asked = false;
				Ui.Expect<Register>(f => { asked = true; AnswerRegister(f, "ABCD-1234-EFGH"); });
				ParentForm mom = null;
				// The window is started inside Heard because the expired-trial speech and the
				// Register dialog both come during startup.
				string said = Heard(() => mom = App.Start(), "trial period has expired");
				try
				{
					Assert.True(asked, "Register did not open");
					Assert.Contains("Peedy says: Uh oh. It looks like the trial period has expired.", said);
					Assert.Contains(Ui.Messages, m => m.Contains("not accepted"));
					foreach (string name in new[] { "menuFile", "menuCanvas", "fileNewCanvas", "fileOpenImage" })
					{
						Assert.False(App.Command(mom, name).Enabled, name + " is enabled");
					}
					Assert.True(App.Command(mom, "menuRegister").Enabled);
				}
				finally
				{
					// Runs even when an assert fails, so the trial end is moved 30 days ahead
					// before this window closes and later tests start on a running trial.
					Ui.Get<UserSettings>(mom, "us").GFPversion = DateTime.Today.AddDays(30);
					App.Stop(mom);
				}
			});
		}

		[Fact]
		public void TrialEndsOnItsLastDayNotTheDayBefore()
		{
			Ui.Run(() =>
			{
				// A trial ending tomorrow leaves File enabled. One ending today already counts as
				// expired and opens Register, and this boundary is what the test pins.
				SaveSettingsEndingOn(DateTime.Today.AddDays(1));
				ParentForm mom = App.Start();
				Assert.True(App.Command(mom, "menuFile").Enabled);
				App.Stop(mom);

				SaveSettingsEndingOn(DateTime.Today);
				bool asked = false;
				Ui.Expect<Register>(f => { asked = true; f.DialogResult = DialogResult.Cancel; });
				mom = App.Start();
				try
				{
					Assert.True(asked, "Register did not open on the last day");
					Assert.False(App.Command(mom, "menuFile").Enabled);
				}
				finally
				{
					Ui.Get<UserSettings>(mom, "us").GFPversion = DateTime.Today.AddDays(30);
					App.Stop(mom);
				}
			});
		}

		[Fact]
		public void ExitSavesTheChangedDrawingAndRemovesTempCopiesAndMarkedFiles()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				// The blue picture is opened but never changed, so Yes to saving must leave it
				// exactly as it was.
				string untouched = App.Picture("ExitUntouched.bmp", Color.Blue);
				mom.NewChild(untouched);
				Ui.Pump();
				string drawing = Quartered("ExitDrawing.bmp");
				mom.NewChild(drawing);
				Ui.Pump();
				App.Click(mom, "imageFlipHorizontal");
				string copy = CopyPart(mom);
				Assert.True(File.Exists(copy), "no copy in Temp");
				Assert.NotEmpty(Directory.GetFiles(App.Canvas(mom).TempPath));
				string marked = App.Picture("ExitMarked.bmp", Color.Green);
				// deleteList holds files marked for removal. The exit must delete ExitMarked.bmp
				// from disk.
				mom.deleteList.Add(marked);

				Ui.Expect<SaveDelete>(f => f.DialogResult = DialogResult.Yes);
				App.Stop(mom);

				// The drawing is 120 x 80 with red at x 0 to 59, y 0 to 39. A horizontal flip
				// moves the red to x 60 to 119, so (0, 0) is white only if the flip was saved.
				Assert.NotEqual(Color.Red.ToArgb(), App.Pixel(drawing, 0, 0).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), App.Pixel(untouched, 0, 0).ToArgb());
				// Both the paste copy and the canvas's temp copies must be gone, leaving
				// tempFolderPath empty.
				Assert.Empty(Directory.GetFileSystemEntries(ParentForm.tempFolderPath));
				Assert.False(File.Exists(marked), "the marked file is still there");
			});
		}

		[Fact]
		public void KeepOpenStopsTheExitOnceAndTheNextCloseGoesThrough()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				string drawing = Quartered("KeepDrawing.bmp");
				mom.NewChild(drawing);
				Ui.Pump();
				App.Click(mom, "imageFlipHorizontal");
				string temp = App.Canvas(mom).TempPath;

				// Ignore on the save question keeps the program open: the window stays visible,
				// the canvas stays, and its temp copies survive.
				Ui.Expect<SaveDelete>(f => f.DialogResult = DialogResult.Ignore);
				mom.Close();
				Ui.Pump();
				Assert.True(mom.Visible, "the main window closed");
				Assert.Single(mom.MdiChildren);
				Assert.True(Directory.Exists(temp) && Directory.GetFiles(temp).Length > 0, "the open canvas's temp copies were removed");

				// No closes without saving. The file keeps red at (0, 0), and the canvas's temp
				// folder is removed along with it.
				Ui.Expect<SaveDelete>(f => f.DialogResult = DialogResult.No);
				App.Stop(mom);
				Assert.True(mom.IsDisposed);
				Assert.Equal(Color.Red.ToArgb(), App.Pixel(drawing, 0, 0).ToArgb());
				Assert.False(Directory.Exists(temp), "the canvas's temp copies are still there");
			});
		}

		[Fact]
		public void StartRemovesTempLeftOvers()
		{
			Ui.Run(() =>
			{
				string temp = Path.Combine(App.Dir, "Temp");
				// Leftovers of both kinds, a nested folder and a loose file. Start must empty Temp
				// but keep the folder itself.
				Directory.CreateDirectory(Path.Combine(temp, "Temp9"));
				File.WriteAllText(Path.Combine(temp, "Temp9", "temp3.bmp"), "left over");
				File.WriteAllText(Path.Combine(temp, "Leftpaste1.bmp"), "left over");
				ParentForm mom = App.Start();
				Assert.True(Directory.Exists(temp));
				Assert.Empty(Directory.GetFileSystemEntries(temp));
				App.Stop(mom);
			});
		}

		[Fact]
		public void ClickingPeedyMakesHimAnswerAtOnce()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				AxAgent agent = Ui.Get<AxAgent>(mom, "parentAgent");
				Form balloon = Ui.Get<Form>(agent.Characters["Peedy"], "balloon");
				Label face = Ui.Get<Label>(balloon, "label");
				string[] answers = { "That tickles!", "Stop poking me!", "Okay, stop now!" };
				// The greeting is long; the answer must interrupt it.
				string said = Heard(() => ClickOn(face), s => answers.Any(a => s.Contains("Peedy says: " + a)), 3000);
				Assert.Contains(answers, a => said.Contains("Peedy says: " + a));
				App.Stop(mom);
			});
		}

		[Fact]
		public void PrintWithNoPrinterSaysSorry()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				mom.NewChild(App.Picture("PrintMe.bmp", Color.Red));
				Ui.Pump();
				Ui.Messages.Clear();
				// Mono shows the print dialog (no printer listed) before it fails.
				Ui.Expect<Form>(f =>
				{
					if (f is Message)
					{
						Ui.Messages.Add(Ui.Text(f));
					}
					f.DialogResult = DialogResult.OK;
				});
				App.Click(mom, "filePrint");
				Assert.Single(Ui.Messages);
				Assert.Contains("Sorry, unable to print now", Ui.Messages[0]);
				App.Stop(mom);
			});
		}

		[Fact]
		public void PrintingKeepsASmallPictureAndShrinksAWideOneToEightInches()
		{
			Ui.Run(() =>
			{
				// Printer units are hundredths of an inch: 200 x 150 px at 96 dpi is 2.08 x 1.56 in,
				// and 600 x 300 px at 300 dpi is 2 x 1 in.
				Assert.Equal(new Size(208, 156), Printed("PrintSmall.png", 200, 150));
				Assert.Equal(new Size(200, 100), Printed("PrintFine.png", 600, 300, 300));

				// 1200 px at 96 dpi is 12.5 in; cut by tenths until at most 8 in: 7.38 in.
				Size wide = Printed("PrintWide.png", 1200, 900);
				Assert.InRange(wide.Width, 738, 739);
				Assert.InRange(wide.Height, 553, 554);
			});
		}

		[Fact]
		public void CascadeAndTileArrangeTheCanvases()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				mom.NewChild(App.Picture("LayoutA.bmp", Color.Red, 100, 80));
				Ui.Pump();
				mom.NewChild(App.Picture("LayoutB.bmp", Color.Blue, 100, 80));
				Ui.Pump();
				Form a = mom.MdiChildren[0], b = mom.MdiChildren[1];

				// Horizontal tiling stacks the canvases: same left and width, with tops one canvas
				// height apart. Vertical tiling puts them side by side.
				App.Click(mom, "canvasHorizontal");
				Assert.Equal(a.Left, b.Left);
				Assert.Equal(a.Width, b.Width);
				Assert.Equal(a.Height, Math.Abs(a.Top - b.Top));

				App.Click(mom, "canvasVertical");
				Assert.Equal(a.Top, b.Top);
				Assert.Equal(a.Height, b.Height);
				Assert.Equal(a.Width, Math.Abs(a.Left - b.Left));

				App.Click(mom, "canvasCascade");
				Assert.Equal(a.Size, b.Size);
				Assert.True(a.Left != b.Left && a.Top != b.Top, "cascaded canvases lie on each other");
				// A cascade offsets each canvas by the same amount across and down.
				Assert.Equal(b.Left - a.Left, b.Top - a.Top);
				App.Stop(mom);
			});
		}

		[Fact]
		public void SlideShowShowsTheChosenPicturesInTurn()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				App.Picture("ShowA.png", Color.Red);
				App.Picture("ShowB.png", Color.Blue);
				// Choose waits until both pictures are listed before ticking them and opening.
				Ui.Expect<OpenFile>(f => Choose(f, "ShowA.png", "ShowB.png"));
				App.Click(mom, "canvasSlideShow");
				SlideShow show = Shows().Single();
				Assert.Equal(Color.Red.ToArgb(), Shown(show));
				// The tick handler is called directly rather than waiting out the timer's
				// interval.
				Ui.Call(show, "timer_Tick", show, EventArgs.Empty);
				Assert.Equal(Color.Blue.ToArgb(), Shown(show));
				show.Close();
				App.Stop(mom);
			});
		}

		[Fact]
		public void SlideShowKeepsItsPicturesSkipsMissingOnesAndACancelledShowCloses()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				App.Picture("KeepA.png", Color.Red);
				string missing = App.Picture("KeepB.png", Color.Green);
				App.Picture("KeepC.png", Color.Blue);
				Ui.Expect<OpenFile>(f => Choose(f, "KeepA.png", "KeepB.png", "KeepC.png"));
				App.Click(mom, "canvasSlideShow");
				SlideShow show = Shows().Single();

				// A second show, cancelled: nothing to show, and the first keeps its list.
				Ui.Expect<OpenFile>(f => f.Close());
				App.Click(mom, "canvasSlideShow");
				Assert.Same(show, Shows().Single());

				// With KeepB deleted, a click on the picture moves from A past the missing B to C.
				// The next click wraps around to A.
				File.Delete(missing);
				PictureBox box = Ui.Get<PictureBox>(show, "pictureBox");
				ClickOn(box);
				Assert.Equal(Color.Blue.ToArgb(), Shown(show));
				ClickOn(box);
				Assert.Equal(Color.Red.ToArgb(), Shown(show));
				show.Close();
				App.Stop(mom);
			});
		}

		[Fact]
		public void ImagePropertiesListsTheCameraTagsAndSortsByTheClickedColumn()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				mom.NewChild(Photo("Camera.jpg", "Zebra Cameras", "Alpha 9"));
				Ui.Pump();
				App.Click(mom, "imageProperties");
				// Only the visible ImageProperties counts, since OpenForms can still hold forms
				// that are no longer shown.
				ImageProperties props = Application.OpenForms.OfType<ImageProperties>().Single(f => f.Visible);
				ListView list = Ui.Get<ListView>(props, "listView");
				// Pumps in 50 ms steps, at most 100 times, until the list holds at least two rows.
				for (int i = 0; i < 100 && list.Items.Count < 2; i++)
				{
					Ui.Pump(50);
				}

				string[] rows = Rows(list);
				// Each row is its subitem texts joined by spaces. The tag id appears in hex as
				// 0x010F.
				Assert.Contains("0x010F Camera Make Zebra Cameras", rows);
				Assert.Contains("0x0110 Camera Model Alpha 9", rows);

				// Value ascending, again descending, then Name ascending.
				Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(3));
				string[] values = Column(list, 3);
				Assert.Equal(values.OrderBy(v => v, StringComparer.CurrentCultureIgnoreCase), values);
				Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(3));
				Assert.Equal(values.Reverse(), Column(list, 3));
				Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(2));
				string[] names = Column(list, 2);
				Assert.Equal(names.OrderBy(v => v, StringComparer.CurrentCultureIgnoreCase), names);
				props.Close();
				App.Stop(mom);
			});
		}

		[Fact]
		public void ImagePropertiesWithoutItsTagFileSaysSoAndCloses()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				mom.NewChild(Photo("Camera.jpg", "Zebra Cameras", "Alpha 9"));
				string tags = Path.Combine(App.Dir, "PhotoTags.xml");
				// The tag file is moved aside and restored in finally, so a failing assert cannot
				// leave later tests without it.
				File.Move(tags, tags + ".away");
				try
				{
					// the error box is answered on the thread it runs on, which must be this one
					System.Threading.Thread shownOn = null;
					string title = null;
					Ui.Expect<Form>(f =>
					{
						shownOn = System.Threading.Thread.CurrentThread;
						title = f.Text;
						f.DialogResult = DialogResult.OK;
					});
					App.Click(mom, "imageProperties");
					ImageProperties props = Ui.Get<ImageProperties>(mom, "imgProp");
					// The window is expected to close itself after the error box. This waits up to
					// 5 s for it to be disposed.
					for (int i = 0; i < 100 && !props.IsDisposed; i++)
					{
						Ui.Pump(50);
					}
					Assert.True(props.IsDisposed);
					Assert.Equal("Image Properties Error", title);
					Assert.Same(System.Threading.Thread.CurrentThread, shownOn);
				}
				finally
				{
					File.Move(tags + ".away", tags);
				}
				App.Stop(mom);
			});
		}

		#region helpers
		/// <summary>What Peedy says (the Agent stand-in writes each line to standard output)
		/// while the action runs and until a line containing text shows.</summary>
		static string Heard(Action action, string text, int milliseconds = 6000)
		{
			// 6000 ms is the default wait.
			return Heard(action, s => s.Contains(text), milliseconds);
		}

		static string Heard(Action action, Func<string, bool> done, int milliseconds)
		{
			StringWriter said = new StringWriter();
			TextWriter old = Console.Out;
			// Console.Out is swapped before the action runs, so lines spoken during the action
			// itself also count toward done.
			Console.SetOut(said);
			try
			{
				action();
				DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
				while (!done(said.ToString()) && DateTime.Now < end)
				{
					Ui.Pump(50);
				}
			}
			finally
			{
				// Restored in finally so an exception in the action does not leave standard output
				// captured.
				Console.SetOut(old);
			}
			// Returns everything written, including any lines after the one that ended the wait.
			return said.ToString();
		}

		static void AnswerRegister(Register f, string key)
		{
			Ui.Get<TextBox>(f, "txtKey").Text = key;
			Ui.Get<Button>(f, "btnOK").PerformClick();
		}

		/// <summary>Stores settings whose trial ends on the given day, through the program's own
		/// UserSettings, with the palette of a running main window.</summary>
		static void SaveSettingsEndingOn(DateTime last)
		{
			// A running window supplies the UserSettings object with its palette. The trial end is
			// changed only after Stop, and the settings are saved after that.
			ParentForm mom = App.Start();
			UserSettings us = Ui.Get<UserSettings>(mom, "us");
			App.Stop(mom);
			us.GFPversion = last;
			us.allowDefault = false;
			us.SaveToISO(us);
		}

		/// <summary>A picture in MyDrawings whose top left quarter is red and the rest white, so
		/// any flip moves the red away from (0, 0).</summary>
		static string Quartered(string name)
		{
			string path = Path.Combine(App.MyDrawings, name);
			// 120 x 80 white, with red filling the 60 x 40 top left quarter.
			using (Bitmap bmp = new Bitmap(120, 80))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					g.FillRectangle(Brushes.Red, 0, 0, 60, 40);
				}
				bmp.Save(path, ImageFormat.Bmp);
			}
			return path;
		}

		/// <summary>A user's click on a control (raises its Click).</summary>
		static void ClickOn(Control c)
		{
			Ui.Call(c, "OnClick", EventArgs.Empty);
			// The short pump lets the handlers that the click queued run before the caller checks
			// results.
			Ui.Pump(50);
		}

		/// <summary>Copy Image: answer yes, drag a selection on the canvas, choose to paste; the
		/// copy waits in Temp. Returns its path.</summary>
		static string CopyPart(ParentForm mom)
		{
			ChildForm cf = App.Canvas(mom);
			Ui.Expect<PasteDlg>(f => f.DialogResult = DialogResult.OK);
			App.Click(mom, "editCopy");
			// Drags a selection from (5, 5) to (30, 20). OK in the paste dialog keeps the copy
			// waiting in Temp.
			Ui.Call(cf, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Ui.Call(cf, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 20, 0));
			Ui.Call(cf, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30, 20, 0));
			Ui.Pump();
			// The name is joined by plain concatenation, so tempFolderPath must end in a
			// separator. For example, ExitDrawing.bmp gives ExitDrawingpaste1.bmp.
			return ParentForm.tempFolderPath + Path.GetFileNameWithoutExtension(cf.OriginalCurImageFileName) + "paste1.bmp";
		}

		/// <summary>Opens a red picture (PNG, so it loads at 96 dpi) as a canvas, prints its
		/// page onto a white sheet as the print system raises the page event, and returns the
		/// size of the red on the sheet. A dpi other than 0 is set on the canvas image, as
		/// libgdiplus writes no resolution into the files it saves.</summary>
		static Size Printed(string name, int width, int height, float dpi = 0F)
		{
			ParentForm mom = App.Start();
			mom.NewChild(App.Picture(name, Color.Red, width, height));
			Ui.Pump();
			// A dpi of 0 keeps the resolution the picture loads with.
			if (dpi > 0F)
			{
				((Bitmap)App.Canvas(mom).CurImage).SetResolution(dpi, dpi);
			}
			// An 1100 x 850 sheet matches the page bounds handed to the handler, so one pixel
			// stands for one hundredth of an inch.
			using (Bitmap sheet = new Bitmap(1100, 850))
			{
				using (Graphics g = Graphics.FromImage(sheet))
				{
					g.Clear(Color.White);
					Rectangle page = new Rectangle(0, 0, 1100, 850);
					Ui.Call(mom, "PrintImageHandler", mom, new System.Drawing.Printing.PrintPageEventArgs(g, page, page, null));
				}
				App.Stop(mom);
				int w = 0, h = 0;
				// The red has green 0 and the sheet green 255. Scanning row 5 and column 5 from
				// the origin counts the red's width and height.
				while (w < sheet.Width && sheet.GetPixel(w, 5).G < 128)
				{
					w++;
				}
				while (h < sheet.Height && sheet.GetPixel(5, h).G < 128)
				{
					h++;
				}
				return new Size(w, h);
			}
		}

		/// <summary>Once the open dialog lists the pictures, ticks them and opens. The dialog
		/// fills its list from the UI thread while it shows, so this waits on a timer rather
		/// than pumping inside the answer; after 10 s it gives up and closes the dialog.</summary>
		static void Choose(OpenFile f, params string[] names)
		{
			ListView list = Ui.Get<ListView>(f, "listView");
			DateTime end = DateTime.Now.AddSeconds(10);
			// A Windows Forms timer ticks on the UI thread, so it can read the list while the
			// dialog's own loop keeps running.
			Timer wait = new Timer();
			wait.Interval = 50;
			wait.Tick += delegate
			{
				// Waits until every name is listed. On timeout it goes on with whichever names are
				// there and still presses Open.
				bool listed = names.All(n => list.Items.Cast<ListViewItem>().Any(it => it.Text == n));
				if (!listed && DateTime.Now < end)
				{
					return;
				}
				wait.Dispose();
				foreach (ListViewItem item in list.Items)
				{
					// Sets Checked on every item, so pictures not named are unticked.
					item.Checked = names.Contains(item.Text);
				}
				Ui.Get<Button>(f, "btnOpen").PerformClick();
			};
			wait.Start();
		}

		/// <summary>The slide shows on screen (Mono keeps a form closed in its Load in
		/// OpenForms).</summary>
		static SlideShow[] Shows()
		{
			return Application.OpenForms.OfType<SlideShow>().Where(f => f.Visible && !f.IsDisposed).ToArray();
		}

		static int Shown(SlideShow show)
		{
			PictureBox box = Ui.Get<PictureBox>(show, "pictureBox");
			// Each picture is one colour, so pixel (1, 1) identifies which one is shown.
			return ((Bitmap)box.Image).GetPixel(1, 1).ToArgb();
		}

		/// <summary>A JPEG in MyDrawings whose EXIF block names the camera's make (tag 0x010F) and
		/// model (0x0110), written by hand as libgdiplus writes no tags.</summary>
		static string Photo(string name, string make, string model)
		{
			MemoryStream jpeg = new MemoryStream();
			using (Bitmap bmp = new Bitmap(64, 48))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.Orange);
				}
				bmp.Save(jpeg, ImageFormat.Jpeg);
			}

			// TIFF header, one directory of two ASCII entries, then their strings.
			string[] values = { make + "\0", model + "\0" };
			MemoryStream tiff = new MemoryStream();
			BinaryWriter w = new BinaryWriter(tiff);
			// "II" marks the TIFF data as little-endian, matching BinaryWriter's order. It also
			// makes the JPEG reader treat the values as little-endian.
			w.Write(Encoding.ASCII.GetBytes("II"));
			w.Write((short)42);
			// The first directory starts at offset 8, right after the header.
			w.Write(8);
			w.Write((short)2);
			// The strings start at 8 (header) + 2 (count) + 24 (two 12-byte entries) + 4
			// (next-directory offset) = 38. "Zebra Cameras\0" takes 14 bytes at 38 and "Alpha 9\0"
			// 8 bytes at 52.
			int offset = 8 + 2 + 2 * 12 + 4;
			for (int i = 0; i < 2; i++)
			{
				w.Write((short)(0x010F + i));
				// Type 2 is ASCII. Both strings are longer than 4 bytes, so each entry holds an
				// offset instead of the text.
				w.Write((short)2);
				w.Write(values[i].Length);
				w.Write(offset);
				offset += values[i].Length;
			}
			// A next-directory offset of 0 ends the chain of directories.
			w.Write(0);
			w.Write(Encoding.ASCII.GetBytes(values[0] + values[1]));
			// The segment length counts its own 2 bytes, the 6-byte "Exif\0\0" and the 60 TIFF
			// bytes, giving 68.
			int length = 2 + 6 + (int)tiff.Length;

			string path = Path.Combine(App.MyDrawings, name);
			byte[] bytes = jpeg.ToArray();
			using (FileStream fs = File.Create(path))
			{
				// The JPEG start marker is copied first so the APP1 segment sits directly after
				// it, followed by the rest of the encoded image.
				fs.Write(bytes, 0, 2);
				fs.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 4);
				fs.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
				tiff.WriteTo(fs);
				fs.Write(bytes, 2, bytes.Length - 2);
			}
			return path;
		}

		static string[] Column(ListView list, int column)
		{
			// Reads one column's text from every row, in display order.
			return list.Items.Cast<ListViewItem>().Select(it => it.SubItems[column].Text).ToArray();
		}

		static string[] Rows(ListView list)
		{
			// Joins all subitems of each row with spaces, so the asserts can match whole rows.
			return list.Items.Cast<ListViewItem>()
				.Select(it => string.Join(" ", it.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)))
				.ToArray();
		}
		#endregion
	}
}
