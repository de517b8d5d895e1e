using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1Command;
using PainterBeta;

namespace PainterBeta.Tests
{
	/// <summary>Starts and stops the main window as a user does, and reaches its parts.</summary>
	public static class App
	{
		public static string Dir
		{
			get { return AppDomain.CurrentDomain.SetupInformation.ApplicationBase; }
		}

		/// <summary>
		/// The program's own MyDrawings path: ApplicationBase + "MyDrawings". The test host's
		/// ApplicationBase has no closing separator, so this differs there from the folder that
		/// SetMyDrawings checks, Path.Combine(ApplicationBase, "MyDrawings"); Start makes both.
		/// </summary>
		public static string MyDrawings
		{
			get { return Dir + "MyDrawings"; }
		}

		/// <summary>Opens the main window, as Main does after the splash screen.</summary>
		public static ParentForm Start()
		{
			Directory.CreateDirectory(MyDrawings);
			Directory.CreateDirectory(Path.Combine(Dir, "MyDrawings"));
			ParentForm mom = new ParentForm();
			mom.Show();
			Ui.Pump();
			return mom;
		}

		/// <summary>Closes the main window; dialogs on the way are answered by what the test queued.</summary>
		public static void Stop(ParentForm mom)
		{
			mom.Close();
			Ui.Pump(100);
			mom.Dispose();
		}

		public static C1Command Command(ParentForm mom, string name)
		{
			return Ui.Get<C1Command>(mom, name);
		}

		public static void Click(ParentForm mom, string name)
		{
			Command(mom, name).PerformClick();
			Ui.Pump();
		}

		public static ChildForm Canvas(ParentForm mom)
		{
			return (ChildForm)mom.ActiveMdiChild;
		}

		/// <summary>Writes a picture into MyDrawings and returns its path.</summary>
		public static string Picture(string name, Color color, int width = 120, int height = 80)
		{
			string path = Path.Combine(MyDrawings, name);
			using (Bitmap bmp = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(color);
				}
				bmp.Save(path, Format(path));
			}
			return path;
		}

		static System.Drawing.Imaging.ImageFormat Format(string path)
		{
			switch (Path.GetExtension(path).ToLower())
			{
				case ".png": return System.Drawing.Imaging.ImageFormat.Png;
				case ".jpg": return System.Drawing.Imaging.ImageFormat.Jpeg;
				case ".gif": return System.Drawing.Imaging.ImageFormat.Gif;
				default: return System.Drawing.Imaging.ImageFormat.Bmp;
			}
		}

		/// <summary>Reads a pixel of a saved image without keeping the file open.</summary>
		public static Color Pixel(string path, int x, int y)
		{
			using (FileStream fs = File.OpenRead(path))
			using (Bitmap bmp = new Bitmap(fs))
			{
				return bmp.GetPixel(x, y);
			}
		}
	}
}
