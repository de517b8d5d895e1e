using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PainterBeta.Tests
{
	/// <summary>
	/// Drawing on a canvas as a user does: tools from Draw Selections, the mouse on the canvas,
	/// the palette, the image commands; results read from the saved picture.
	/// </summary>
	public class DrawingTests
	{
		static readonly MethodInfo onDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
		static readonly MethodInfo onMove = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
		static readonly MethodInfo onUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);

		static void Mouse(ChildForm cf, MethodInfo m, Point p)
		{
			m.Invoke(cf, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		}

		static void Drag(ChildForm cf, params Point[] points)
		{
			Mouse(cf, onDown, points[0]);
			Point at = points[0];
			for (int i = 1; i < points.Length; i++)
			{
				int steps = Math.Max(Math.Abs(points[i].X - at.X), Math.Abs(points[i].Y - at.Y));
				for (int s = 1; s <= steps; s++)
				{
					Mouse(cf, onMove, new Point(at.X + (points[i].X - at.X) * s / steps, at.Y + (points[i].Y - at.Y) * s / steps));
				}
				at = points[i];
			}
			Mouse(cf, onUp, at);
			Ui.Pump(50);
		}

		static ChildForm Open(ParentForm mom, string name, int w = 120, int h = 100)
		{
			// The program's own MyDrawings folder: under the test host ApplicationBase has no
			// trailing separator, so it differs from App.MyDrawings.
			Directory.CreateDirectory(ParentForm.myDrawingsPath);
			return OpenFile(mom, App.Picture(ParentForm.myDrawingsPath + "tdraw" + name + ".png", Color.White, w, h));
		}

		static Color Swatch(ParentForm mom, string name)
		{
			RadioButton rb = Ui.Get<RadioButton>(mom, name);
			rb.PerformClick();
			return rb.BackColor;
		}

		static void Tool(ParentForm mom, string shape, bool filled = false, bool stringArt = false)
		{
			Ui.Expect<ToolSettings>(ts =>
			{
				Ui.Get<RadioButton>(ts, shape).Checked = true;
				Ui.Get<RadioButton>(ts, filled ? "radioShapeFilled" : "radioShapeOutline").Checked = true;
				Ui.Get<RadioButton>(ts, "radioStringArt").Checked = stringArt;
				Press(Ui.Get<Button>(ts, "btnOK"));
			});
			App.Click(mom, "drawSelections");
		}

		static string Saved(ParentForm mom)
		{
			App.Click(mom, "saveWork");
			return App.Canvas(mom).OriginalCurImageFileName;
		}

		static bool Is(Color expected, Color actual)
		{
			return expected.ToArgb() == actual.ToArgb();
		}

		/// <summary>
		/// Closes the main window without saving. The canvases are hidden first, as
		/// ChildForm_Closing does itself for a changed canvas: under Mono a clean canvas that is
		/// still visible when Closing sets MdiParent to null hangs or ends the application.
		/// </summary>
		static void Close(ParentForm mom)
		{
			foreach (Form f in mom.MdiChildren)
			{
				if (((ChildForm)f).IsDirty)
				{
					Ui.Expect<SaveDelete>(sd => sd.DialogResult = DialogResult.No);
				}
				f.Visible = false;
			}
			App.Stop(mom);
		}

		static void Press(Button b)
		{
			typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Clicks Save in Mono's file dialog. Its thumbnail thread waits for the UI thread while
		/// holding the lock that closing the dialog takes, so it is stopped first from another
		/// thread while the UI goes on. Called later rather than from the answer itself, as
		/// saving asks next whether to create the file.
		/// </summary>
		static void SaveIn(Form dialog)
		{
			object creator = null;
			Stack<Control> controls = new Stack<Control>();
			controls.Push(dialog);
			while (controls.Count > 0)
			{
				Control c = controls.Pop();
				if (c.GetType().Name == "MWFFileView")
				{
					creator = c.GetType().GetField("thumbCreator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
				}
				foreach (Control child in c.Controls)
				{
					controls.Push(child);
				}
			}
			if (creator != null)
			{
				Thread stop = new Thread(() => creator.GetType().GetMethod("Stop").Invoke(creator, null));
				stop.Start();
				while (stop.IsAlive)
				{
					Ui.Pump(20);
				}
				Ui.Pump(200);
			}
			Press((Button)dialog.AcceptButton);
		}

		/// <summary>A picture of one colour with a block of another, in the program's MyDrawings.</summary>
		static string Picture(string name, Color back, int w, int h, Rectangle block, Color ink)
		{
			Directory.CreateDirectory(ParentForm.myDrawingsPath);
			string path = ParentForm.myDrawingsPath + "tdraw" + name;
			using (Bitmap bmp = new Bitmap(w, h))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				using (SolidBrush brush = new SolidBrush(ink))
				{
					g.Clear(back);
					g.FillRectangle(brush, block);
				}
				bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			return path;
		}

		static string Picture(string name, Color back, int w, int h, Rectangle block)
		{
			return Picture(name, back, w, h, block, Color.Red);
		}

		static ChildForm OpenFile(ParentForm mom, string path)
		{
			mom.NewChild(path);
			Ui.Pump();
			return App.Canvas(mom);
		}

		/// <summary>A pixel of the image the canvas shows now.</summary>
		static Color Shown(ChildForm cf, int x, int y)
		{
			return ((Bitmap)cf.CurImage).GetPixel(x, y);
		}

		static Point P(int x, int y)
		{
			return new Point(x, y);
		}

		static bool Red(Color c)
		{
			return c.R >= 200 && c.G <= 90 && c.B <= 90;
		}

		/// <summary>A saved picture, read without keeping the file open.</summary>
		static Bitmap Load(string file)
		{
			return new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
		}

		/// <summary>Red ink at the point or next to it (edges are smoothed).</summary>
		static bool Painted(Bitmap bmp, int x, int y)
		{
			for (int dx = -1; dx <= 1; dx++)
			{
				for (int dy = -1; dy <= 1; dy++)
				{
					if (Red(bmp.GetPixel(x + dx, y + dy)))
					{
						return true;
					}
				}
			}
			return false;
		}

		static void Check(string file, int[] painted, int[] blank, string what)
		{
			using (Bitmap bmp = Load(file))
			{
				for (int i = 0; i < painted.Length; i += 2)
				{
					Assert.True(Painted(bmp, painted[i], painted[i + 1]), what + ": no ink at " + painted[i] + "," + painted[i + 1]);
				}
				for (int i = 0; i < blank.Length; i += 2)
				{
					Color c = bmp.GetPixel(blank[i], blank[i + 1]);
					Assert.True(Is(Color.White, c), what + ": " + c + " at " + blank[i] + "," + blank[i + 1]);
				}
			}
		}

		static void Moves(ChildForm cf, bool dense, int[] path)
		{
			Point[] points = new Point[path.Length / 2];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new Point(path[2 * i], path[2 * i + 1]);
			}
			if (dense)
			{
				Drag(cf, points);
				return;
			}
			Mouse(cf, onDown, points[0]);
			for (int i = 1; i < points.Length; i++)
			{
				Mouse(cf, onMove, points[i]);
			}
			Mouse(cf, onUp, points[points.Length - 1]);
			Ui.Pump(50);
		}

		/// <summary>
		/// Each tool draws its own shape from a drag: the ink must be where that shape is and not
		/// where the other tools would put it. The curve's drag jumps: it keeps every fourth
		/// point, so its ink goes through (50,70) and not along the zigzag that freehand follows.
		/// </summary>
		[Theory]
		[InlineData("radioFreehand", false, false, true, new[] { 10, 10, 60, 10, 60, 50 }, new[] { 30, 10, 60, 30 }, new[] { 35, 30 })]
		[InlineData("radioLine", false, false, true, new[] { 10, 10, 60, 10, 60, 50 }, new[] { 35, 30, 50, 42 }, new[] { 30, 10, 60, 30 })]
		[InlineData("radioLine", false, true, true, new[] { 10, 10, 60, 10, 60, 50 }, new[] { 30, 10, 60, 30, 35, 30, 50, 20 }, new[] { 20, 40, 30, 50 })]
		[InlineData("radioCurve", false, false, false, new[] { 10, 40, 20, 10, 30, 40, 40, 70, 50, 70, 60, 40, 70, 10, 80, 40, 90, 40 }, new[] { 50, 70, 30, 58 }, new[] { 20, 10, 50, 40, 70, 10 })]
		[InlineData("radioArc", false, false, true, new[] { 20, 20, 100, 20, 100, 70 }, new[] { 88, 27, 60, 20 }, new[] { 60, 70, 40, 67 })]
		[InlineData("radioClosedCurve", false, false, true, new[] { 20, 20, 80, 20, 80, 70, 20, 70 }, new[] { 50, 20, 80, 45, 50, 70, 21, 45 }, new[] { 50, 45 })]
		[InlineData("radioClosedCurve", true, false, true, new[] { 20, 20, 80, 20, 80, 70, 20, 70 }, new[] { 50, 45, 30, 30 }, new[] { 90, 45, 10, 45 })]
		[InlineData("radioRectangle", false, false, true, new[] { 20, 20, 80, 70 }, new[] { 50, 20, 20, 45, 80, 45, 50, 70 }, new[] { 50, 45, 65, 30 })]
		[InlineData("radioRectangle", true, false, true, new[] { 20, 20, 80, 70 }, new[] { 50, 45, 75, 25 }, new[] { 85, 45, 50, 75 })]
		[InlineData("radioEllipse", false, false, true, new[] { 20, 20, 80, 70 }, new[] { 50, 20, 20, 45 }, new[] { 50, 45, 20, 20 })]
		[InlineData("radioEllipse", true, false, true, new[] { 20, 20, 80, 70 }, new[] { 50, 45, 30, 45 }, new[] { 22, 22, 78, 68 })]
		public void EachToolDrawsItsShape(string tool, bool filled, bool stringArt, bool dense, int[] path, int[] painted, int[] blank)
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, tool + (filled ? "Fill" : "") + (stringArt ? "Art" : ""));
				Swatch(mom, "b1");
				Tool(mom, tool, filled, stringArt);
				Moves(cf, dense, path);
				Ui.Messages.Clear();
				string file = Saved(mom);
				Assert.Empty(Ui.Messages);
				Check(file, painted, blank, tool + (filled ? " filled" : "") + (stringArt ? " string art" : ""));
				Close(mom);
			});
		}

		/// <summary>
		/// A drag gives the first side, each later click a corner; picking the next tool closes
		/// the polygon.
		/// </summary>
		[Fact]
		public void PolygonTakesACornerPerClick()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "poly", 200, 100);
				Swatch(mom, "b1");
				Tool(mom, "radioPolygon");
				Drag(cf, P(20, 20), P(80, 20));
				Drag(cf, P(90, 70));
				Drag(cf, P(10, 70));
				Tool(mom, "radioPolygon", true);
				Drag(cf, P(120, 20), P(180, 20));
				Drag(cf, P(190, 70));
				Drag(cf, P(110, 70));
				Tool(mom, "radioFreehand");
				string file = Saved(mom);
				Check(file, new[] { 50, 20, 85, 45, 50, 70, 15, 45 }, new[] { 50, 45, 5, 30 }, "polygon outline");
				Check(file, new[] { 150, 45, 115, 45, 185, 45 }, new[] { 105, 30, 195, 30 }, "polygon filled");
				Close(mom);
			});
		}

		/// <summary>
		/// Tool Box with Rectangle, Filled and the hatch brush: the rectangle is filled with the
		/// hatch's two colours (the drawing colour on white), none of the blue beneath.
		/// </summary>
		[Fact]
		public void HatchBrushFillsTheRectangleInTwoColours()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = OpenFile(mom, Picture("hatch.png", Color.Blue, 120, 100, Rectangle.Empty));
				Swatch(mom, "b1");
				Ui.Expect<ToolSettings>(ts =>
				{
					Ui.Get<RadioButton>(ts, "radioRectangle").Checked = true;
					Ui.Get<RadioButton>(ts, "radioShapeFilled").Checked = true;
					Ui.Get<CheckBox>(ts, "checkAdvancedBrush").Checked = true;
					Ui.Get<RadioButton>(ts, "radioHatchBrush").Checked = true;
					Ui.Get<ComboBox>(ts, "comboHatchStyle").SelectedItem = "DiagonalCross";
					Press(Ui.Get<Button>(ts, "btnOK"));
				});
				App.Click(mom, "toolBox");
				Drag(cf, P(20, 20), P(80, 70));
				string file = Saved(mom);
				int red = 0, white = 0, blue = 0;
				using (Bitmap bmp = Load(file))
				{
					for (int x = 22; x < 78; x++)
					{
						for (int y = 22; y < 68; y++)
						{
							Color c = bmp.GetPixel(x, y);
							if (Red(c)) red++;
							if (Is(Color.White, c)) white++;
							if (c.B > 200 && c.R < 100) blue++;
						}
					}
				}
				Assert.True(red > 300 && white > 300 && blue == 0, "red " + red + ", white " + white + ", blue " + blue);
				Assert.True(Is(Color.Blue, App.Pixel(file, 90, 45)));
				Close(mom);
			});
		}

		/// <summary>A pen width of 6 set in Draw Selections draws a line 6 pixels wide.</summary>
		[Fact]
		public void PenWidthSixDrawsASixPixelLine()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "width");
				Swatch(mom, "b1");
				Ui.Expect<ToolSettings>(ts =>
				{
					Ui.Get<RadioButton>(ts, "radioLine").Checked = true;
					Ui.Get<NumericUpDown>(ts, "numericPenWidth").Value = 6;
					Press(Ui.Get<Button>(ts, "btnOK"));
				});
				App.Click(mom, "drawSelections");
				Drag(cf, P(20, 40), P(100, 40));
				string file = Saved(mom);
				// Ink across the line, edge pixels counting by how much of them is covered.
				double width = 0;
				for (int y = 25; y < 55; y++)
				{
					width += (255 - App.Pixel(file, 60, y).G) / 255.0;
				}
				Assert.InRange(width, 5.5, 6.5);
				Close(mom);
			});
		}

		/// <summary>
		/// Draw Selections opens on the page last left on that canvas; each canvas keeps its
		/// own; Tool Box always opens on the first.
		/// </summary>
		[Fact]
		public void DrawSelectionsReopensOnTheCanvasPage()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm a = Open(mom, "pageA");
				List<int> shown = new List<int>();
				Action<int> turnTo = page => Ui.Expect<ToolSettings>(ts =>
				{
					shown.Add(ts.SelectedIndex);
					Ui.Get<TabControl>(ts, "tabControl").SelectedIndex = page;
					Press(Ui.Get<Button>(ts, "btnOK"));
				});
				turnTo(1);
				App.Click(mom, "drawSelections");
				Open(mom, "pageB");
				turnTo(2);
				App.Click(mom, "drawSelections");
				a.Activate();
				Ui.Pump();
				Assert.Same(a, App.Canvas(mom));
				turnTo(2);
				App.Click(mom, "drawSelections");
				turnTo(2);
				App.Click(mom, "toolBox");
				turnTo(0);
				App.Click(mom, "drawSelections");
				Assert.Equal(new[] { 0, 0, 1, 0, 2 }, shown.ToArray());
				Close(mom);
			});
		}

		/// <summary>Cancel in Draw Selections puts the tool away: a drag then draws nothing.</summary>
		[Fact]
		public void CancelInDrawSelectionsStopsDrawing()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "cancel");
				Swatch(mom, "b1");
				Tool(mom, "radioLine");
				Ui.Expect<ToolSettings>(ts => Press(Ui.Get<Button>(ts, "btnCancel")));
				App.Click(mom, "drawSelections");
				Drag(cf, P(20, 40), P(100, 40));
				Assert.False(cf.IsDirty);
				Assert.True(Is(Color.White, Shown(cf, 60, 40)));
				Close(mom);
			});
		}

		/// <summary>Add Text, type in the text form, OK, click: the text starts at the click.</summary>
		[Fact]
		public void TextLandsWhereClicked()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "text", 160, 100);
				Swatch(mom, "b1");
				Ui.Expect<TextForm>(tf =>
				{
					Ui.Get<RichTextBox>(tf, "richTextBox").Text = "HI";
					Press(Ui.Get<Button>(tf, "btnOK"));
				});
				App.Click(mom, "fontDialog");
				Drag(cf, P(60, 40));
				string file = Saved(mom);
				int inside = 0, outside = 0;
				using (Bitmap bmp = Load(file))
				{
					for (int x = 0; x < 160; x++)
					{
						for (int y = 0; y < 100; y++)
						{
							if (Red(bmp.GetPixel(x, y)))
							{
								if (x >= 60 && x < 110 && y >= 40 && y < 75) inside++;
								else outside++;
							}
						}
					}
				}
				Assert.True(inside > 20 && outside == 0, "inside " + inside + ", outside " + outside);
				Close(mom);
			});
		}

		/// <summary>
		/// Undo takes back the last shape, Redo puts it back; Erase All Changes goes back to the
		/// image as last saved.
		/// </summary>
		[Fact]
		public void UndoRedoAndEraseAllChanges()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "undo");
				Swatch(mom, "b1");
				Tool(mom, "radioRectangle", true);
				Drag(cf, P(10, 10), P(30, 30));
				Drag(cf, P(50, 10), P(70, 30));
				App.Click(mom, "editUndo");
				Assert.True(Is(Color.Red, Shown(cf, 20, 20)));
				Assert.True(Is(Color.White, Shown(cf, 60, 20)));
				Assert.True(App.Command(mom, "editRedo").Enabled);
				App.Click(mom, "editRedo");
				Assert.True(Is(Color.Red, Shown(cf, 60, 20)));
				Assert.False(App.Command(mom, "editRedo").Enabled);
				string file = Saved(mom);
				Assert.True(Is(Color.Red, App.Pixel(file, 20, 20)) && Is(Color.Red, App.Pixel(file, 60, 20)));

				Drag(cf, P(10, 50), P(30, 70));
				Assert.True(Is(Color.Red, Shown(cf, 20, 60)));
				App.Click(mom, "eraseAllChanges");
				Assert.True(Is(Color.White, Shown(cf, 20, 60)));
				Assert.True(Is(Color.Red, Shown(cf, 20, 20)) && Is(Color.Red, Shown(cf, 60, 20)));
				Assert.False(cf.IsDirty);
				Assert.False(App.Command(mom, "editUndo").Enabled);

				// A rotation after an Undo replaces the undone shape: nothing to redo, and Undo
				// goes back to the picture without it.
				Drag(cf, P(10, 50), P(30, 70));
				App.Click(mom, "editUndo");
				App.Click(mom, "imageRotate90");
				Assert.False(App.Command(mom, "editRedo").Enabled);
				App.Click(mom, "editUndo");
				Assert.True(Is(Color.White, Shown(cf, 20, 60)) && Is(Color.Red, Shown(cf, 20, 20)));
				Close(mom);
			});
		}

		/// <summary>
		/// The undo list keeps 16 images: the opened one and the last 15 changes. Each change
		/// beyond that drops the oldest change (its file is deleted), never the opened image: after
		/// 17 changes, Undo goes back to change 3 and then straight to the opened image.
		/// </summary>
		[Fact]
		public void UndoListKeepsTheOpenedImageAndTheLastFifteenChanges()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "undo16", 120, 40);
				Swatch(mom, "b1");
				Tool(mom, "radioRectangle", true);
				for (int k = 1; k <= 17; k++)
				{
					Drag(cf, P(6 * k, 10), P(6 * k + 3, 20));
				}
				ArrayList temps = Ui.Get<ArrayList>(cf, "tempArray");
				Assert.Equal(16, temps.Count);
				Assert.Equal(cf.OriginalCurImageFileName, temps[0]);
				Assert.False(File.Exists(cf.TempPath + "temp1.png"));
				Assert.False(File.Exists(cf.TempPath + "temp2.png"));
				Assert.True(File.Exists(cf.TempPath + "temp3.png"));
				for (int k = 0; k < 14; k++)
				{
					App.Click(mom, "editUndo");
				}
				Assert.True(Is(Color.Red, Shown(cf, 6, 15)) && Is(Color.Red, Shown(cf, 18, 15)) && Is(Color.White, Shown(cf, 24, 15)), "14 undos show changes 1 to 3");
				Assert.True(App.Command(mom, "editUndo").Enabled);
				App.Click(mom, "editUndo");
				Assert.True(Is(Color.White, Shown(cf, 6, 15)) && Is(Color.White, Shown(cf, 18, 15)), "the 15th undo shows the opened image");
				Assert.False(App.Command(mom, "editUndo").Enabled);
				Close(mom);
			});
		}

		/// <summary>
		/// Rotate turns a quarter clockwise; the command showing "Flip Top to Bottom" turns the
		/// image upside down and "Flip Left to Right" mirrors it, whatever the commands are named.
		/// </summary>
		[Fact]
		public void RotateAndFlipsDoWhatTheirMenuSays()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = OpenFile(mom, Picture("turn.png", Color.White, 120, 80, new Rectangle(0, 0, 20, 10)));
				App.Click(mom, "imageRotate90");
				Assert.True(Red(Shown(cf, 75, 5)) && Is(Color.White, Shown(cf, 5, 5)), "a quarter turn clockwise takes the top left block to the top right");
				Assert.Equal("Flip Top to Bottom", App.Command(mom, "imageFlipHorizontal").Text);
				App.Click(mom, "imageFlipHorizontal");
				Assert.True(Red(Shown(cf, 75, 115)) && Is(Color.White, Shown(cf, 75, 5)), "Flip Top to Bottom takes the block to the bottom");
				Assert.Equal("Flip Left to Right", App.Command(mom, "imageFlipVertical").Text);
				App.Click(mom, "imageFlipVertical");
				Assert.True(Red(Shown(cf, 5, 115)) && Is(Color.White, Shown(cf, 75, 115)), "Flip Left to Right takes the block to the left");
				string file = Saved(mom);
				Assert.Equal(new Size(80, 120), SizeOf(file));
				Assert.True(Red(App.Pixel(file, 5, 115)) && Is(Color.White, App.Pixel(file, 75, 5)));
				Close(mom);
			});
		}

		static Size SizeOf(string file)
		{
			using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(file))))
			{
				return img.Size;
			}
		}

		/// <summary>Resize previews each size; Cancel puts the old size back, OK keeps the new one.</summary>
		[Fact]
		public void ResizeOkKeepsAndCancelRestores()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = OpenFile(mom, Picture("size.png", Color.White, 120, 80, new Rectangle(0, 0, 60, 80)));
				Size preview = Size.Empty;
				Ui.Expect<ResizeImage>(r =>
				{
					Ui.Get<NumericUpDown>(r, "numWidth").Value = 200;
					Ui.Get<NumericUpDown>(r, "numHeight").Value = 100;
					preview = cf.Canvas.Size;
					Press(Ui.Get<Button>(r, "btnCancel"));
				});
				App.Click(mom, "imageResize");
				Assert.Equal(new Size(200, 100), preview);
				Assert.Equal(new Size(120, 80), cf.Canvas.Size);
				string file = Saved(mom);
				Assert.Equal(new Size(120, 80), SizeOf(file));

				Ui.Expect<ResizeImage>(r =>
				{
					Ui.Get<NumericUpDown>(r, "numWidth").Value = 60;
					Ui.Get<NumericUpDown>(r, "numHeight").Value = 40;
					Press(Ui.Get<Button>(r, "btnOK"));
				});
				App.Click(mom, "imageResize");
				file = Saved(mom);
				Assert.Equal(new Size(60, 40), SizeOf(file));
				Assert.True(Red(App.Pixel(file, 10, 20)) && Is(Color.White, App.Pixel(file, 50, 20)));
				Close(mom);
			});
		}

		/// <summary>
		/// Crop: yes to the question, drag the selection, yes it is right, save under the offered
		/// name: the canvas is replaced by the cropped picture.
		/// </summary>
		[Fact]
		public void CropReplacesTheCanvasWithTheSelection()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = OpenFile(mom, Picture("crop.png", Color.White, 120, 80, new Rectangle(0, 0, 20, 10)));
				string expected = ParentForm.myDrawingsPath + "tdrawcropcrop.bmp";
				File.Delete(expected);
				Ui.Expect<Message>(m => m.DialogResult = DialogResult.OK);
				App.Click(mom, "menuImageCrop");
				Ui.Expect<Message>(m => m.DialogResult = DialogResult.OK);
				Ui.Expect<Form>(f => f.BeginInvoke(new Action(() => SaveIn(f))));
				Ui.Expect<Form>(f => f.DialogResult = DialogResult.Yes);
				Drag(cf, P(10, 5), P(50, 35));
				Ui.Pump();
				Assert.Single(mom.MdiChildren);
				Assert.Equal(expected, App.Canvas(mom).OriginalCurImageFileName);
				Assert.Equal(new Size(40, 30), SizeOf(expected));
				Assert.True(Red(App.Pixel(expected, 2, 2)));
				Assert.True(Is(Color.White, App.Pixel(expected, 15, 2)) && Is(Color.White, App.Pixel(expected, 2, 10)));
				Close(mom);
			});
		}

		/// <summary>Refusing the crop selection leaves earlier changes still to be saved.</summary>
		[Fact]
		public void RefusedCropKeepsTheCanvasChanged()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "cropNo");
				Swatch(mom, "b1");
				Tool(mom, "radioRectangle", true);
				Drag(cf, P(10, 10), P(30, 30));
				Ui.Expect<Message>(m => m.DialogResult = DialogResult.OK);
				App.Click(mom, "menuImageCrop");
				Ui.Expect<Message>(m => m.DialogResult = DialogResult.No);
				Drag(cf, P(40, 5), P(80, 35));
				Ui.Pump();
				Assert.True(cf.IsDirty);
				Assert.True(Is(Color.Red, Shown(cf, 20, 20)) && Is(Color.White, Shown(cf, 40, 20)));
				Close(mom);
			});
		}

		/// <summary>
		/// Copy: select on one canvas, paste; press, drag and release on another: the copy's top
		/// left lands at the release point.
		/// </summary>
		[Fact]
		public void CopyPastesOntoAnotherCanvas()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm a = OpenFile(mom, Picture("copyA.png", Color.White, 120, 80, new Rectangle(0, 0, 20, 10)));
				ChildForm b = OpenFile(mom, Picture("copyB.png", Color.Blue, 120, 80, Rectangle.Empty));
				a.Activate();
				Ui.Pump();
				Ui.Expect<Message>(m => m.DialogResult = DialogResult.OK);
				App.Click(mom, "editCopy");
				Ui.Expect<Message>(m => m.DialogResult = DialogResult.OK);
				Ui.Expect<PasteDlg>(d => Press(Ui.Get<Button>(d, "btnOK")));
				Drag(a, P(2, 2), P(32, 22));
				b.Activate();
				Ui.Pump();
				Drag(b, P(40, 30), P(60, 40));
				Assert.Same(b, App.Canvas(mom));
				string file = Saved(mom);
				Assert.True(Red(App.Pixel(file, 61, 41)) && Red(App.Pixel(file, 77, 47)));
				Assert.True(Is(Color.White, App.Pixel(file, 85, 55)) && Is(Color.White, App.Pixel(file, 79, 41)));
				Assert.True(Is(Color.Blue, App.Pixel(file, 95, 65)) && Is(Color.Blue, App.Pixel(file, 58, 38)));
				Assert.True(Red(Shown(a, 5, 5)) && Is(Color.White, Shown(a, 25, 5)));
				Close(mom);
			});
		}

		/// <summary>
		/// A swatch click sets the drawing colour; the Color Chooser changes the checked swatch;
		/// the alpha bar makes the drawing colour see-through; Color Palette hides and shows the
		/// palette.
		/// </summary>
		[Fact]
		public void PaletteChooserAndAlpha()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				ChildForm cf = Open(mom, "palette", 120, 80);
				RadioButton b2 = Ui.Get<RadioButton>(mom, "b2");
				Color blue = Swatch(mom, "b2");
				Assert.Equal(blue.ToArgb(), cf.Color1.ToArgb());
				Tool(mom, "radioRectangle", true);
				Drag(cf, P(10, 10), P(30, 30));

				ColorDialog dialog = Ui.Get<ColorDialog>(Ui.Get<ColorPalette>(mom, "cp"), "colorDialog");
				Ui.Expect<Form>(f =>
				{
					Ui.Get<TextBox>(dialog, "redTextBox").Text = "0";
					Ui.Get<TextBox>(dialog, "greenTextBox").Text = "128";
					Ui.Get<TextBox>(dialog, "blueTextBox").Text = "0";
					Ui.Call(dialog, "UpdateFromRGBTextBoxes");
					Press(Ui.Get<Button>(dialog, "okButton"));
				});
				Press(Ui.Get<Button>(mom, "btnColorChooser"));
				Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), b2.BackColor.ToArgb());

				RadioButton b1 = Ui.Get<RadioButton>(mom, "b1");
				Swatch(mom, "b1");
				HScrollBar alpha = Ui.Get<HScrollBar>(mom, "hsAlpha");
				Action<int> slide = value =>
				{
					alpha.Value = value;
					typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(alpha, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, value) });
				};
				slide(128);
				Assert.Equal(128, cf.Color1.A);
				Assert.Equal(128, b1.BackColor.A);
				Drag(cf, P(50, 10), P(70, 30));
				string file = Saved(mom);
				Assert.True(Is(blue, App.Pixel(file, 20, 20)));
				Color pink = App.Pixel(file, 60, 20);
				Assert.True(pink.R > 240 && Math.Abs(pink.G - 127) < 10 && Math.Abs(pink.B - 127) < 10, pink.ToString());
				slide(255);
				b2.BackColor = blue;

				Control panel = Ui.Get<Control>(mom, "pnlColorPalette");
				App.Click(mom, "colorPalette");
				Assert.False(panel.Visible);
				App.Click(mom, "colorPalette");
				Assert.True(panel.Visible);
				Close(mom);
			});
		}

		/// <summary>
		/// Match a Color, click on red, answer yes: the last basic swatch becomes that red and
		/// the drawing goes on in it.
		/// </summary>
		[Fact]
		public void ColourMatchPutsThePickedColourInTheLastSwatch()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				Color raspberry = Color.FromArgb(200, 30, 90);
				ChildForm cf = OpenFile(mom, Picture("match.png", Color.White, 120, 80, new Rectangle(0, 0, 20, 10), raspberry));
				RadioButton b16 = Ui.Get<RadioButton>(mom, "b16");
				Color before = b16.BackColor;
				Swatch(mom, "b2");
				Tool(mom, "radioRectangle", true);
				string question = null;
				Ui.Expect<Message>(m =>
				{
					question = Ui.Text(m);
					m.DialogResult = DialogResult.OK;
				});
				App.Click(mom, "colorMatch");
				Drag(cf, P(10, 5));
				Assert.Contains("Is this the color", question);
				Assert.Equal(raspberry.ToArgb(), b16.BackColor.ToArgb());
				Assert.Equal(raspberry.ToArgb(), cf.Color1.ToArgb());
				Drag(cf, P(50, 30), P(70, 50));
				string file = Saved(mom);
				Assert.True(Is(raspberry, App.Pixel(file, 60, 40)));
				b16.BackColor = before;
				Close(mom);
			});
		}
	}
}
