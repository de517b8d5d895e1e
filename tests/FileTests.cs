using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PainterBeta.Tests
{
	/// <summary>
	/// The File menu's jobs (new canvas, open, import, save, save as, convert, delete, close)
	/// through ParentForm's commands and the dialogs they show, then the rules they rest on.
	/// </summary>
	public class FileTests
	{
		/// <summary>
		/// The program joins its folders to ApplicationBase by plain concatenation, relying on the
		/// separator that ends it when the exe is started; the test host's base has none, so one
		/// is added here, as the program's own start has it.
		/// </summary>
		public FileTests()
		{
			AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy",
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain, null);
			if (!setup.ApplicationBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				setup.ApplicationBase += Path.DirectorySeparatorChar;
			}
		}

		[Fact]
		public void NewCanvasSavesADrawingOfTheChosenNameSizeAndColour()
		{
			Ui.Run(() =>
			{
				Clean("house.bmp");
				ParentForm mom = App.Start();
				Ui.Expect<NewDrawingDlg>(d => Later(d, () =>
				{
					Ui.Get<TextBox>(d, "txtName").Text = "house";
					Ui.Get<NumericUpDown>(d, "numWidth").Value = 320;
					Ui.Get<NumericUpDown>(d, "numHeight").Value = 200;
					Ui.Get<Button>(d, "btnColor").PerformClick();
					Ui.Get<Button>(d, "btnOK").PerformClick();
				}));
				Ui.Expect<Form>(f => PickColour(f, Color.Blue));
				App.Click(mom, "fileNewCanvas");

				string house = Path.Combine(App.MyDrawings, "house.bmp");
				Assert.Single(mom.MdiChildren);
				Assert.EndsWith("house.bmp", App.Canvas(mom).Text);
				Assert.Equal("BM", Kind(house));
				Assert.Equal(new Size(320, 200), SizeOf(house));
				Assert.Equal(Color.Blue.ToArgb(), App.Pixel(house, 160, 100).ToArgb());
				App.Stop(mom);
			});
		}

		[Fact]
		public void TransparentCanvasIsAPngWithTheChosenAlphaAndAnEmptyNameMakesNone()
		{
			Ui.Run(() =>
			{
				Clean("house.png");
				ParentForm mom = App.Start();
				Ui.Expect<NewDrawingDlg>(d =>
				{
					Ui.Get<TextBox>(d, "txtName").Text = "house";
					Ui.Get<RadioButton>(d, "radioTransparent").PerformClick();
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				Ui.Expect<BgColorTransparency>(t =>
				{
					Ui.Get<TrackBar>(t, "trackAlpha").Value = 100;
					Ui.Get<Button>(t, "btnOK").PerformClick();
				});
				App.Click(mom, "fileNewCanvas");

				string house = Path.Combine(App.MyDrawings, "house.png");
				Assert.Single(mom.MdiChildren);
				Assert.Equal("PNG", Kind(house));
				Color px = App.Pixel(house, 5, 5);
				Assert.Equal(100, px.A);
				Assert.True(px.R > 250 && px.G > 250 && px.B > 250, px.ToString());

				// a name of spaces is no name: nothing opens and nothing is written
				int files = Directory.GetFiles(App.MyDrawings).Length;
				Ui.Expect<NewDrawingDlg>(d =>
				{
					Ui.Get<TextBox>(d, "txtName").Text = "   ";
					Ui.Get<Button>(d, "btnOK").PerformClick();
				});
				App.Click(mom, "fileNewCanvas");
				Assert.Single(mom.MdiChildren);
				Assert.Equal(files, Directory.GetFiles(App.MyDrawings).Length);
				App.Stop(mom);
			});
		}

		[Fact]
		public void OpenImageOpensACanvasForEachChosenPicture()
		{
			Ui.Run(() =>
			{
				Clean();
				string red = App.Picture("tfOpenRed.png", Color.Red);
				string green = App.Picture("tfOpenGreen.bmp", Color.Green, 60, 40);
				App.Picture("tfOpenNot.png", Color.Yellow);
				ParentForm mom = App.Start();
				Choose("tfOpenRed.png", "tfOpenGreen.bmp");
				App.Click(mom, "fileOpenImage");

				ChildForm[] canvases = mom.MdiChildren.Cast<ChildForm>().ToArray();
				Assert.Equal(new[] { green, red }, canvases.Select(c => c.OriginalCurImageFileName).OrderBy(n => n));
				ChildForm g = canvases.Single(c => c.OriginalCurImageFileName == green);
				Assert.Equal(new Size(60, 40), g.CurImage.Size);
				Assert.Equal(Color.Green.ToArgb(), ((Bitmap)g.CurImage).GetPixel(3, 3).ToArgb());
				Assert.True(App.Command(mom, "saveWork").Enabled);
				App.Stop(mom);
			});
		}

		[Fact]
		public void OpenImageShowsNoPicturesForAFolderThatHasGone()
		{
			Ui.Run(() =>
			{
				Clean();
				App.Picture("tfGoneRed.png", Color.Red);
				string gone = Path.Combine(App.MyDrawings, "tfGone");
				Directory.CreateDirectory(gone);
				string[] shown = null;
				ParentForm mom = App.Start();
				Ui.Messages.Clear();
				Ui.Expect<OpenFile>(f => When(f, () => Listed(f, "tfGoneRed.png"), () =>
				{
					Directory.Delete(gone);
					ClickFolder(f, "tfGone");
					When(f, () => Listed(f) && Ui.Get<TreeView>(f, "treeFolderView").Enabled, () =>
					{
						shown = Ui.Get<ListView>(f, "listView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
						Ui.Get<Button>(f, "btnCancel").PerformClick();
					});
				}));
				App.Click(mom, "fileOpenImage");

				Assert.Empty(shown);
				Assert.Contains(Ui.Messages, m => m.Contains("tfGone"));
				App.Stop(mom);
			});
		}

		[Fact]
		public void OpenImageOpensAPictureFromASubfolder()
		{
			Ui.Run(() =>
			{
				Clean();
				string sub = Path.Combine(App.MyDrawings, "tfSub");
				Directory.CreateDirectory(sub);
				MakePicture(Path.Combine(sub, "tfSubGreen.png"), Color.Green);
				ParentForm mom = App.Start();
				Ui.Expect<OpenFile>(f => When(f, () => Listed(f), () =>
				{
					ClickFolder(f, "tfSub");
					When(f, () => Listed(f, "tfSubGreen.png") && Ui.Get<TreeView>(f, "treeFolderView").Enabled, () =>
					{
						Tick(f, "tfSubGreen.png");
						Ui.Get<Button>(f, "btnOpen").PerformClick();
					});
				}));
				App.Click(mom, "fileOpenImage");

				Assert.Single(mom.MdiChildren);
				Assert.Equal(Color.Green.ToArgb(), ((Bitmap)App.Canvas(mom).CurImage).GetPixel(3, 3).ToArgb());
				App.Stop(mom);
				Directory.Delete(sub, true);
			});
		}

		[Fact]
		public void OpenImageStillOpensWhenMyDrawingsIsMissing()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				string away = App.MyDrawings + "Away";
				Directory.Move(App.MyDrawings, away);
				bool finished = false;
				try
				{
					Ui.Expect<OpenFile>(f => When(f, () => Listed(f), () =>
					{
						finished = true;
						Ui.Get<Button>(f, "btnCancel").PerformClick();
					}));
					App.Click(mom, "fileOpenImage");
				}
				finally
				{
					Directory.Move(away, App.MyDrawings);
				}
				Assert.True(finished);
				Assert.Empty(mom.MdiChildren);
				App.Stop(mom);
			});
		}

		[Fact]
		public void BrowseAndImportCopiesTheTickedPicturesIntoMyDrawings()
		{
			Ui.Run(() =>
			{
				Clean();
				string source = Path.Combine(Path.GetTempPath(), "tfImport" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(source);
				MakePicture(Path.Combine(source, "tfImpA.png"), Color.Red);
				MakePicture(Path.Combine(source, "tfImpB.bmp"), Color.Blue);
				// one that can't be read, listed first: it gets a blank thumbnail and the rest still load
				File.WriteAllText(Path.Combine(source, "tfImp0.png"), "not a picture");
				int thumbs = 0;
				ParentForm mom = App.Start();
				Ui.Expect<Form>(f => ChooseFolder(f, source));
				Ui.Expect<ImportImage>(f => When(f, () => Listed(f, "tfImp0.png", "tfImpA.png", "tfImpB.bmp"), () =>
				{
					thumbs = Ui.Get<ImageList>(f, "imagesList").Images.Count;
					Tick(f, "tfImpA.png");
					Ui.Get<Button>(f, "btnGetSelections").PerformClick();
					Ui.Get<Button>(f, "btnOK").PerformClick();
				}));
				// "More" browses again; the second folder browser is cancelled
				Ui.Expect<Form>(f => Ui.Get<Button>(Ui.Get<CommonDialog>(f, "owner"), "cancelButton").PerformClick());
				App.Click(mom, "browseImport");

				string copy = Path.Combine(App.MyDrawings, "tfImpA.png");
				Assert.Equal(3, thumbs);
				Assert.True(File.Exists(copy));
				Assert.Equal(File.ReadAllBytes(Path.Combine(source, "tfImpA.png")), File.ReadAllBytes(copy));
				Assert.False(File.Exists(Path.Combine(App.MyDrawings, "tfImpB.bmp")));
				Assert.Empty(mom.MdiChildren);
				App.Stop(mom);
				Directory.Delete(source, true);
			});
		}

		[Fact]
		public void SaveWritesTheChangedCanvasOverItsFile()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfSave.png", Color.Red, 120, 80);
				ParentForm mom = App.Start();
				mom.NewChild(path);
				App.Click(mom, "imageRotate90");
				Assert.Equal(new Size(120, 80), SizeOf(path));
				App.Click(mom, "saveWork");

				Assert.Equal(new Size(80, 120), SizeOf(path));
				Assert.Equal(Color.Red.ToArgb(), App.Pixel(path, 40, 60).ToArgb());
				Assert.False(App.Canvas(mom).IsDirty);

				// A picture from outside MyDrawings is saved as a MyDrawings copy; when that
				// write fails, the canvas goes back to the picture as it was.
				string outside = Path.Combine(Path.GetTempPath(), "tfOutside.png");
				string blocked = Path.Combine(App.MyDrawings, "tfOutside.png");
				MakePicture(outside, Color.Blue);
				Directory.CreateDirectory(blocked);
				mom.NewChild(outside);
				Ui.Pump();
				App.Click(mom, "imageRotate90");
				Ui.Messages.Clear();
				App.Click(mom, "saveWork");
				Directory.Delete(blocked);
				Assert.Single(Ui.Messages);
				Assert.Equal(new Size(30, 20), App.Canvas(mom).CurImage.Size);
				Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)App.Canvas(mom).CurImage).GetPixel(5, 5).ToArgb());
				App.Stop(mom);
			});
		}

		[Fact]
		public void SaveAsWritesANewFileThatReplacesTheCanvas()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfSaveAs.png", Color.Red, 120, 80);
				string copy = Path.Combine(App.MyDrawings, "tfSaveAsCopy.bmp");
				ParentForm mom = App.Start();
				mom.NewChild(path);
				App.Click(mom, "imageRotate90");
				// Cancel keeps the canvas with its changes.
				ChildForm changed = App.Canvas(mom);
				Ui.Expect<Form>(f => CancelFileDialog(f));
				App.Click(mom, "saveDifferent");
				Assert.Same(changed, App.Canvas(mom));
				Assert.True(changed.IsDirty);
				Ui.Expect<Form>(f => TypeFileName(f, copy));
				App.Click(mom, "saveDifferent");

				Assert.Equal("BM", Kind(copy));
				Assert.Equal(new Size(80, 120), SizeOf(copy));
				Assert.Equal(new Size(120, 80), SizeOf(path));
				Assert.Single(mom.MdiChildren);
				Assert.Equal(copy, App.Canvas(mom).OriginalCurImageFileName);
				Assert.False(App.Canvas(mom).IsDirty);
				App.Stop(mom);
			});
		}

		[Fact]
		public void SaveAsPicksTheFormatFromTheExtension()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfExt.png", Color.Red);
				ParentForm mom = App.Start();
				mom.NewChild(path);
				foreach (string[] pair in new[] { new[] { "tfExtA.JPG", "JPEG" }, new[] { "tfExtB.png", "PNG" }, new[] { "tfExtC.bmp", "BM" } })
				{
					string name = Path.Combine(App.MyDrawings, pair[0]);
					Ui.Expect<Form>(f => TypeFileName(f, name));
					App.Click(mom, "saveDifferent");
					Assert.Equal(pair[1], Kind(name));
					Assert.Equal(name, App.Canvas(mom).OriginalCurImageFileName);
				}

				// an extension it can't write is refused with a message, and nothing is written
				Ui.Messages.Clear();
				string tif = Path.Combine(App.MyDrawings, "tfExtD.tif");
				Ui.Expect<Form>(f => TypeFileName(f, tif));
				App.Click(mom, "saveDifferent");
				Assert.False(File.Exists(tif));
				Assert.Contains(Ui.Messages, m => m.Contains("Check your spelling for a proper extension"));

				// a GIF is written as one, and reopens as the indexed picture it is
				string gif = Path.Combine(App.MyDrawings, "tfExtE.gif");
				Ui.Expect<Form>(f => TypeFileName(f, gif));
				Ui.Expect<Message>(m => Ui.Get<Button>(m, "btnNo").PerformClick());
				App.Click(mom, "saveDifferent");
				Assert.Equal("GIF", Kind(gif));
				Assert.Equal(gif, App.Canvas(mom).OriginalCurImageFileName);
				App.Stop(mom);
			});
		}

		[Fact]
		public void ConversionWizardWritesTheCanvasPictureInTheChosenFormat()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfConv.bmp", Color.Red, 50, 30);
				ParentForm mom = App.Start();
				mom.NewChild(path);
				App.Click(mom, "imageConversionWizard");
				ConversionWizard wiz = Application.OpenForms.OfType<ConversionWizard>().Single();
				Ui.Get<RadioButton>(wiz, "radioPng").PerformClick();
				Ui.Get<Button>(wiz, "btnConvert").PerformClick();
				Ui.Get<Button>(wiz, "btnSave").PerformClick();
				Ui.Pump();

				string png = Path.Combine(App.MyDrawings, "tfConv.png");
				Assert.True(wiz.IsDisposed);
				Assert.Equal("PNG", Kind(png));
				Assert.Equal(new Size(50, 30), SizeOf(png));
				Assert.Equal(Color.Red.ToArgb(), App.Pixel(png, 25, 15).ToArgb());
				App.Stop(mom);
			});
		}

		[Fact]
		public void ConversionWizardDropsAnUnsavedCopyAndOffersOnlyMissingFormats()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfConv.bmp", Color.Red, 50, 30);
				App.Picture("tfConv.png", Color.Red, 50, 30);
				ParentForm mom = App.Start();
				mom.NewChild(path);
				App.Click(mom, "imageConversionWizard");
				ConversionWizard wiz = Application.OpenForms.OfType<ConversionWizard>().Single();
				Assert.False(Ui.Get<RadioButton>(wiz, "radioPng").Enabled);
				Assert.False(Ui.Get<RadioButton>(wiz, "radioBmp").Enabled);
				Ui.Get<RadioButton>(wiz, "radioGif").PerformClick();
				Ui.Get<Button>(wiz, "btnConvert").PerformClick();
				string gif = Path.Combine(App.MyDrawings, "tfConv.gif");
				Assert.Equal("GIF", Kind(gif));
				Ui.Get<Button>(wiz, "btnOK").PerformClick();
				Ui.Pump();

				Assert.True(wiz.IsDisposed);
				Assert.False(File.Exists(gif));
				Assert.True(File.Exists(path));
				App.Stop(mom);
			});
		}

		[Fact]
		public void SimpleConversionWizardTurnsAwayAPictureItCantConvertAndStillShows()
		{
			Ui.Run(() =>
			{
				Clean();
				string bmp = App.Picture("tfSimple.bmp", Color.Red);
				ParentForm mom = App.Start();
				Ui.Messages.Clear();
				SimpleConversionWizard wiz = new SimpleConversionWizard(bmp);
				Assert.Contains(Ui.Messages, m => m.Contains("not convertable"));
				wiz.ShowDialog();
				Assert.False(wiz.Visible);
				wiz.Dispose();
				App.Stop(mom);
			});
		}

		[Fact]
		public void DeleteDrawingRemovesTheFileAndTheCanvas()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfDelete.png", Color.Red);
				ParentForm mom = App.Start();
				mom.NewChild(path);
				Ui.Expect<SaveDelete>(d => Ui.Get<Button>(d, "btnDelete").PerformClick());
				App.Click(mom, "imageDelete");

				Assert.False(File.Exists(path));
				Assert.Empty(mom.MdiChildren);
				Assert.False(App.Command(mom, "imageDelete").Enabled);
				App.Stop(mom);
			});
		}

		[Fact]
		public void DeletingIsRefusedOutsideTheProgramsFolders()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				string outside = Path.Combine(Path.GetTempPath(), "tfOutside" + Guid.NewGuid().ToString("N") + ".png");
				string appImages = Path.Combine(App.Dir, "appimages");
				Directory.CreateDirectory(appImages);
				string art = Path.Combine(appImages, "tfArt.png");
				string mine = App.Picture("tfMine.png", Color.Red);
				MakePicture(outside, Color.Red);
				MakePicture(art, Color.Red);

				Ui.Messages.Clear();
				new MenuHandler().DeleteFile(outside);
				new MenuHandler().DeleteFile(art);
				new MenuHandler().DeleteFile(mine);

				Assert.True(File.Exists(outside));
				Assert.True(File.Exists(art));
				Assert.False(File.Exists(mine));
				Assert.Equal(2, Ui.Messages.Count(m => m.Contains("not allowed to delete")));
				File.Delete(outside);
				Directory.Delete(appImages, true);
				App.Stop(mom);
			});
		}

		[Fact]
		public void CloseWindowOnAChangedCanvasDoesWhatTheAnswerSays()
		{
			Ui.Run(() =>
			{
				Clean();
				string path = App.Picture("tfClose.png", Color.Red, 120, 80);
				string other = App.Picture("tfCloseOther.png", Color.Green);
				ParentForm mom = App.Start();
				mom.NewChild(other);
				mom.NewChild(path);

				// Keep It Open: nothing is saved and the canvas stays
				App.Click(mom, "imageRotate90");
				Ui.Expect<SaveDelete>(d => Ui.Get<Button>(d, "btnKeepOpen").PerformClick());
				App.Click(mom, "closeWindow");
				Assert.Equal(2, mom.MdiChildren.Length);
				Assert.Equal(new Size(120, 80), SizeOf(path));

				// Close Without Saving: the canvas goes, the file stays as it was
				Ui.Expect<SaveDelete>(d => Ui.Get<Button>(d, "btnNoSave").PerformClick());
				App.Click(mom, "closeWindow");
				Assert.Equal(other, ((ChildForm)mom.MdiChildren.Single()).OriginalCurImageFileName);
				Assert.Equal(new Size(120, 80), SizeOf(path));

				// Save My Changes: the canvas goes and the file has the change
				mom.NewChild(path);
				App.Click(mom, "imageRotate90");
				Ui.Expect<SaveDelete>(d => Ui.Get<Button>(d, "btnSave").PerformClick());
				App.Click(mom, "closeWindow");
				Assert.Single(mom.MdiChildren);
				Assert.Equal(new Size(80, 120), SizeOf(path));

				// an unchanged canvas closes without a question
				App.Click(mom, "closeWindow");
				Assert.Empty(mom.MdiChildren);
				App.Stop(mom);
			});
		}

		[Fact]
		public void NoMoreThanSixCanvasesOpen()
		{
			Ui.Run(() =>
			{
				Clean();
				string[] names = Enumerable.Range(1, 8).Select(i => "tfSix" + i + ".png").ToArray();
				foreach (string n in names)
				{
					App.Picture(n, Color.Red, 40, 40);
				}
				ParentForm mom = App.Start();
				Choose(names[0], names[1]);
				App.Click(mom, "fileOpenImage");
				Assert.Equal(2, mom.MdiChildren.Length);

				// six more chosen with two open: only four of them open
				Choose(names.Skip(2).ToArray());
				App.Click(mom, "fileOpenImage");
				Assert.Equal(6, mom.MdiChildren.Length);
				Assert.Equal(names.Take(6).Select(n => Path.Combine(App.MyDrawings, n)),
					mom.MdiChildren.Cast<ChildForm>().Select(c => c.OriginalCurImageFileName).OrderBy(n => n));

				// at six, neither New Canvas nor Open shows its dialog
				bool asked = false;
				Ui.Expect<Form>(f => { asked = true; f.DialogResult = DialogResult.Cancel; });
				App.Click(mom, "fileNewCanvas");
				App.Click(mom, "fileOpenImage");
				Assert.False(asked);
				Assert.Equal(6, mom.MdiChildren.Length);
				App.Stop(mom);
			});
		}

		[Fact]
		public void AnIndexedColourPictureIsOfferedAsAPngToDrawOn()
		{
			Ui.Run(() =>
			{
				Clean();
				string gif = App.Picture("tfIndexed.gif", Color.Red, 40, 30);
				string png = Path.Combine(App.MyDrawings, "tfIndexed.png");
				ParentForm mom = App.Start();

				// declined: the picture opens as it is, and can't be changed or saved
				Ui.Messages.Clear();
				Ui.Expect<Message>(m =>
				{
					Ui.Messages.Add(Ui.Text(m));
					Ui.Get<Button>(m, "btnNo").PerformClick();
				});
				mom.NewChild(gif);
				Assert.Contains(Ui.Messages, m => m.Contains("compressed format which will not allow changes"));
				Assert.Equal(gif, App.Canvas(mom).OriginalCurImageFileName);
				Assert.True(App.Canvas(mom).isWrongFormat);
				Assert.False(App.Command(mom, "saveWork").Enabled);
				Assert.True(App.Command(mom, "imageDelete").Enabled);
				Assert.False(File.Exists(png));
				App.Click(mom, "closeWindow");

				// accepted: a PNG copy is made and opened for drawing
				Choose("tfIndexed.gif");
				Ui.Expect<Message>(m => Ui.Get<Button>(m, "btnOK").PerformClick());
				App.Click(mom, "fileOpenImage");
				Assert.Equal(png, App.Canvas(mom).OriginalCurImageFileName);
				Assert.False(App.Canvas(mom).isWrongFormat);
				Assert.Equal("PNG", Kind(png));
				Assert.Equal(App.Pixel(gif, 20, 15).ToArgb(), App.Pixel(png, 20, 15).ToArgb());
				Assert.True(App.Command(mom, "saveWork").Enabled);
				App.Stop(mom);
			});
		}

		[Fact]
		public void OnlyFormatsThatCanBeDrawnOnPassThePixelFormatCheck()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				MenuHandler mh = new MenuHandler();
				foreach (PixelFormat f in new[] { PixelFormat.Format1bppIndexed, PixelFormat.Format4bppIndexed, PixelFormat.Format8bppIndexed })
				{
					using (Bitmap b = new Bitmap(4, 4, f))
					{
						Assert.True(mh.CheckPixelFormat(b), f.ToString());
					}
				}
				foreach (PixelFormat f in new[] { PixelFormat.Format24bppRgb, PixelFormat.Format32bppRgb, PixelFormat.Format32bppArgb })
				{
					using (Bitmap b = new Bitmap(4, 4, f))
					{
						Assert.False(mh.CheckPixelFormat(b), f.ToString());
					}
				}
				App.Stop(mom);
			});
		}

		#region helpers

		/// <summary>Removes this class's pictures (and the named ones) from MyDrawings.</summary>
		static void Clean(params string[] names)
		{
			Directory.CreateDirectory(App.MyDrawings);
			foreach (string f in Directory.GetFiles(App.MyDrawings, "tf*").Concat(names.Select(n => Path.Combine(App.MyDrawings, n))))
			{
				File.Delete(f);
			}
		}

		static void MakePicture(string path, Color color)
		{
			using (Bitmap bmp = new Bitmap(30, 20))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(color);
				}
				bmp.Save(path, path.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Bmp);
			}
		}

		/// <summary>What the file's first bytes say it is.</summary>
		static string Kind(string path)
		{
			byte[] b = new byte[4];
			using (FileStream fs = File.OpenRead(path))
			{
				fs.Read(b, 0, 4);
			}
			if (b[0] == 'B' && b[1] == 'M') return "BM";
			if (b[1] == 'P' && b[2] == 'N' && b[3] == 'G') return "PNG";
			if (b[0] == 'G' && b[1] == 'I' && b[2] == 'F') return "GIF";
			if (b[0] == 0xFF && b[1] == 0xD8) return "JPEG";
			return "?";
		}

		static Size SizeOf(string path)
		{
			using (FileStream fs = File.OpenRead(path))
			using (Image img = Image.FromStream(fs))
			{
				return img.Size;
			}
		}

		/// <summary>
		/// Runs the steps after the dialog's answer returns, from the dialog's own loop, so a
		/// dialog they open in turn is answered by the next queued answer.
		/// </summary>
		static void Later(Form dialog, Action steps)
		{
			dialog.BeginInvoke(steps);
		}

		/// <summary>
		/// Runs act once ready() holds, polling from a timer of its own while the dialog keeps
		/// running; gives up (Cancel) after 30 seconds so no test hangs.
		/// </summary>
		static void When(Form dialog, Func<bool> ready, Action act)
		{
			Timer t = new Timer();
			t.Interval = 50;
			DateTime giveUp = DateTime.Now.AddSeconds(30);
			t.Tick += delegate
			{
				if (!dialog.Visible)
				{
					t.Stop();
				}
				else if (ready())
				{
					t.Stop();
					act();
				}
				else if (DateTime.Now > giveUp)
				{
					t.Stop();
					dialog.DialogResult = DialogResult.Cancel;
				}
			};
			t.Start();
		}

		/// <summary>True once the dialog's folder list has loaded and lists these names.</summary>
		static bool Listed(Form f, params string[] names)
		{
			ListView list = Ui.Get<ListView>(f, "listView");
			return Ui.Get<Label>(f, "lblStatus").Text == "Finished!"
				&& names.All(n => list.Items.Cast<ListViewItem>().Any(i => i.Text == n));
		}

		static void Tick(Form f, params string[] names)
		{
			foreach (ListViewItem i in Ui.Get<ListView>(f, "listView").Items)
			{
				i.Checked = names.Contains(i.Text);
			}
		}

		/// <summary>Clicks the folder of this name under the top one in the dialog's tree.</summary>
		static void ClickFolder(Form f, string name)
		{
			TreeView tree = Ui.Get<TreeView>(f, "treeFolderView");
			TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
			tree.SelectedNode = node;
			Ui.Call(tree, "OnAfterSelect", new TreeViewEventArgs(node, TreeViewAction.ByMouse));
		}

		/// <summary>Answers the next Open dialog by ticking these pictures and clicking Open.</summary>
		static void Choose(params string[] names)
		{
			Ui.Expect<OpenFile>(f => When(f, () => Listed(f, names), () =>
			{
				Tick(f, names);
				Ui.Get<Button>(f, "btnOpen").PerformClick();
			}));
		}

		/// <summary>Types the red, green and blue of the colour into Mono's colour dialog and clicks OK.</summary>
		static void PickColour(Form f, Color c)
		{
			ColorDialog dlg = (ColorDialog)Ui.Get<CommonDialog>(f, "owner");
			System.Reflection.FieldInfo typed = typeof(ColorDialog).GetField("internal_textbox_change",
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			foreach (string[] box in new[] { new[] { "redTextBox", c.R.ToString() }, new[] { "greenTextBox", c.G.ToString() }, new[] { "blueTextBox", c.B.ToString() } })
			{
				// the dialog takes a value only when it was typed (a key press marks it so)
				typed.SetValue(dlg, true);
				Ui.Get<TextBox>(dlg, box[0]).Text = box[1];
			}
			Ui.Get<Button>(dlg, "okButton").PerformClick();
		}

		/// <summary>
		/// Types the name into Mono's file dialog and clicks Save, from a timer of its own so the
		/// "create it?" question asked about a new file is answered as a message. Like a user, it
		/// clicks again when the dialog is still up with no question showing.
		/// </summary>
		static void TypeFileName(Form f, string name)
		{
			FileDialog dlg = (FileDialog)Ui.Get<CommonDialog>(f, "owner");
			Ui.Get<ComboBox>(dlg, "fileNameComboBox").Text = name;
			ClickUntilClosed(f, Ui.Get<Button>(dlg, "openSaveButton"));
		}

		/// <summary>Clicks Cancel in Mono's file dialog, in the same way.</summary>
		static void CancelFileDialog(Form f)
		{
			ClickUntilClosed(f, Ui.Get<Button>(Ui.Get<CommonDialog>(f, "owner"), "cancelButton"));
		}

		static void ClickUntilClosed(Form f, Button save)
		{
			int clicks = 0;
			Timer t = new Timer();
			t.Interval = 300;
			t.Tick += delegate
			{
				if (!f.Visible || clicks == 10)
				{
					t.Stop();
				}
				else if (!Application.OpenForms.Cast<Form>().Any(o => o != f && o.Visible && o.Modal))
				{
					clicks++;
					save.PerformClick();
				}
			};
			t.Start();
		}

		/// <summary>Chooses the folder in Mono's folder browser, which is showing, and clicks OK.</summary>
		static void ChooseFolder(Form f, string folder)
		{
			FolderBrowserDialog dlg = (FolderBrowserDialog)Ui.Get<CommonDialog>(f, "owner");
			dlg.SelectedPath = folder;
			Ui.Get<Button>(dlg, "okButton").PerformClick();
		}

		#endregion
	}
}
