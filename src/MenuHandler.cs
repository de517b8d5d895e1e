/*
 * Carries out the file work behind the painter's menu commands. It deletes drawings under the
 * application folder, collects image selections from an open dialog, and redraws a supplied image
 * onto a new Bitmap of the requested size before writing it as bmp, jpg, gif or png. The format is
 * chosen by a lower-cased file extension. Most paths are first redirected into the MyDrawings
 * folder by SetPathToMyDrawings, so conversions and in-place saves write copies there rather than
 * beside the source file. The saving and converting methods dispose the caller's image once they
 * have drawn it. The shared Message dialog, the mess text, and the parent window are used to
 * report outcomes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
namespace PainterBeta
{
	public class MenuHandler
	{
		/// <summary>
		/// Absolute MyDrawings folder, ending in a directory separator. SetPathToMyDrawings reads
		/// it through the public property, so assigning the property redirects every later save and
		/// conversion.
		/// </summary>
		private string defaultFolder;
		public string defaultFolderPath{
			get{return defaultFolder;}
			set{defaultFolder = value;}
		}
		/// <summary>
		/// The application base folder, which is the outer bound for DeleteFile.
		/// </summary>
		private string appPath;
		/// <summary>
		/// The appimages folder under the application base. DeleteFile refuses any path that starts
		/// with it, even though it lies inside appPath.
		/// </summary>
		private string appPathImages;
		/// <summary>
		/// Scratch text for the message currently being shown. It is overwritten before each Error
		/// or msg call.
		/// </summary>
		private string mess;
		/// <summary>
		/// A single Message instance shared by every method. Each use calls Setup with the text
		/// first and then ShowDialog.
		/// </summary>
		private Message msg;
		/// <summary>
		/// Created on the first GetImages call and kept afterwards, so later opens reuse the same
		/// dialog object.
		/// </summary>
		private OpenFile ofdlg;
		/// <summary>
		/// Captured once in the constructor. ParentForm.parentWindow must already be set when a
		/// MenuHandler is created, because later calls such as mom.PeedyPlay would otherwise throw
		/// NullReferenceException.
		/// </summary>
		private ParentForm mom;
		/// <summary>
		/// One list reused across GetImages calls. It is cleared at the start of each call.
		/// </summary>
		private ArrayList results;

		public MenuHandler()
		{
			mom = ParentForm.parentWindow;
			msg = new Message();
			results = new ArrayList();
			// Plain string concatenation inserts no separator after ApplicationBase, so the result
			// is correct only when the base ends with one. For example, a base of C:\App\ gives
			// C:\App\MyDrawings\.
			defaultFolder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString() + "MyDrawings" + Path.DirectorySeparatorChar;
			appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString();
			appPathImages = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString() + "appimages" + Path.DirectorySeparatorChar;
		}
		
		/// <summary>
		/// Deletes a file only when its path starts with appPath and not with appImages. The
		/// comparison is an ordinal-free, case-sensitive StartsWith, so a path that differs only in
		/// letter case is refused. For example, C:\App\MyDrawings\a.png is deleted, while
		/// C:\App\appimages\b.png and D:\a.png reach the refusal dialog.
		/// </summary>
		public void DeleteFile(string filePath)
		{
			if (filePath.StartsWith(appPath) && (!filePath.StartsWith(appPathImages)))
			{
				// A path that passes the folder check but no longer exists is skipped silently,
				// with no message.
				if (File.Exists(filePath))
				{
					try
					{
						File.Delete(filePath);

					}
					catch(UnauthorizedAccessException uae)
					{
						// Permission failures are reported only. The path is not queued for
						// another attempt.
						Error.UnauthorizedAccess(uae);
					}
					catch(Exception g)
					{
						// Any other failure, such as the file being open elsewhere, is reported,
						// and the path is then added to the parent's deleteList so it can be
						// deleted later.
						mess = "We did not delete the drawing. This is by design, to protect your drawing if it is being used twice. We'll try again later when you're finished working!";
						Error.Generic(mess,g);
						mom.deleteList.Add(filePath);
					}
				}

			}
			else
			{
				// The refusal is modal. The Decline animation plays before the dialog, and Pleased
				// plays only after ShowDialog returns.
				msg.Setup("You are not allowed to delete images that are not within your MyDrawings folder!",false);	
				mom.PeedyPlay("Decline");
				msg.ShowDialog();
				mom.PeedyPlay("Pleased");
			}
		}
		/// <summary>
		/// Keeps a path already under defaultFolderPath. Otherwise it keeps only the file name and
		/// places it directly in that folder, dropping any subfolders. For example,
		/// D:\pics\2\cat.jpg becomes &lt;MyDrawings&gt;\cat.jpg, so two sources with the same name
		/// map to the same target.
		/// </summary>
		private string SetPathToMyDrawings(string origPath)
		{
			string newPath = "";
			
			if (origPath.StartsWith(defaultFolderPath))
			{
				return origPath;
			}
			else
			{
				newPath = defaultFolderPath + Path.GetFileName(origPath);
			}
			return newPath;
		}

		/// <summary>
		/// Returns true only for the seven pixel formats named here, matched by their enum names.
		/// The indexed formats among them are ones Graphics.FromImage cannot draw into, which
		/// matters to the .bmp branches below that copy curImage.PixelFormat onto a new Bitmap.
		/// </summary>
		public bool CheckPixelFormat(System.Drawing.Image curImage)
		{
			bool canConvert = false;
			if ((curImage.PixelFormat.ToString()) == "Format1bppIndexed")
			{
				canConvert = true;
			}
			else if ((curImage.PixelFormat.ToString()) == "Format4bppIndexed")
			{
				canConvert = true;
			}
			else if ((curImage.PixelFormat.ToString()) == "Format8bppIndexed")
			{
				canConvert = true;
			}
			else if ((curImage.PixelFormat.ToString()) == "Format16bppArgb1555")
			{
				canConvert = true;
			}
			else if ((curImage.PixelFormat.ToString()) == "Format16bppGrayScale")
			{
				canConvert = true;
			}
			else if ((curImage.PixelFormat.ToString()) == "Undefined")
			{
				canConvert = true;
			}
			else if ((curImage.PixelFormat.ToString()) == "DontCare")
			{
				canConvert = true;
			}
			return canConvert;
		}

		#region open
		/// <summary>
		/// Shows the open dialog and returns the selections on OK, or an empty list on cancel or
		/// error. After OK, results refers to ofdlg.selections itself, so the next call's Clear
		/// empties the list handed out before. A caller must copy it to keep it.
		/// </summary>
		public ArrayList GetImages()
		{
			if (this.ofdlg == null)
			{
				ofdlg = new OpenFile();
			}
			results.Clear();
			try
			{
				if(ofdlg.ShowDialog() == DialogResult.OK)
				{
					// This replaces the reference instead of copying items, so results and the
					// dialog's selections become the same list.
					results = ofdlg.selections;
				}
			}
			catch(Exception e)
			{
				string msg = e.Message;
				return results;
			}
			return results;
		}
		#endregion
		#region save
		/// <summary>
		/// Returns the chosen file name on success, filePath on an exception, and an empty string
		/// when the dialog is cancelled or the extension is unknown. curImage is disposed
		/// whenever drawing succeeds, so the caller must not use it afterwards.
		/// </summary>
		public string SaveImageAsType(string filePath, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			// The dialog opens on the MyDrawings version of the name. For example, D:\pics\cat.png
			// is proposed as <MyDrawings>\cat.png.
			string newPath = SetPathToMyDrawings(filePath);
			SaveFileDialog sfdlg = new SaveFileDialog();

			sfdlg.Filter = "Image files (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";
			sfdlg.Title = "Save your work!";
			sfdlg.InitialDirectory = @defaultFolder;
			sfdlg.RestoreDirectory = true;
			sfdlg.FileName = newPath;
			// Empty unless a file is written, so the caller keeps the canvas and its changes.
			newPath = "";
			// The user is asked before a new file is created and before an existing one is
			// replaced.
			sfdlg.CreatePrompt = true;
			sfdlg.OverwritePrompt = true;
			mom.PeedyHelp3("You can save the new image with it's default name, or you can type a new name for it!");
			if(sfdlg.ShowDialog() == DialogResult.OK)
			{  
				// The format follows the extension typed into the file name, not the filter. A
				// typed .jpeg is therefore accepted even though the filter does not list it, and
				// lower-casing lets .PNG match.
				FileInfo ext = new FileInfo(sfdlg.FileName);
				string extension = ext.Extension;
				extension =extension.ToLower();
				
				try
				{
					switch(extension)
					{
						case ".bmp":
						{
							// Only the bmp branch keeps the source pixel format. The other
							// branches use the two-argument constructor, which creates a 32bppArgb
							// bitmap.
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight,curImage.PixelFormat);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							// The source is disposed before Save runs. When Save throws, the
							// catches below return filePath while curImage is already disposed.
							curImage.Dispose();
							curBitmap.Save(sfdlg.FileName,System.Drawing.Imaging.ImageFormat.Bmp);
							curBitmap.Dispose();
							newPath = sfdlg.FileName;
							break;
						}
						case ".jpg":
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(sfdlg.FileName,System.Drawing.Imaging.ImageFormat.Jpeg);
							curBitmap.Dispose();
							newPath = sfdlg.FileName;
							break;
						}
						case ".jpeg":
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(sfdlg.FileName,System.Drawing.Imaging.ImageFormat.Jpeg);
							curBitmap.Dispose();
							newPath = sfdlg.FileName;
							break;
						}
						case ".gif":
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(sfdlg.FileName,System.Drawing.Imaging.ImageFormat.Gif);
							curBitmap.Dispose();
							newPath = sfdlg.FileName;
							break;
						}
						case ".png":
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(sfdlg.FileName,System.Drawing.Imaging.ImageFormat.Png);
							curBitmap.Dispose();
							newPath = sfdlg.FileName;
							break;
						}
						default:
						{
							// An unrecognised extension writes nothing and shows this text.
							// newPath stays empty, so the method returns an empty string.
							mess = "Unable to save: Check your spelling for a proper extension such as .bmp, .jpg, .png, .gif ";
							msg.Setup(mess,false);	
							msg.ShowDialog();
							break;
						}
					}
				}
				catch(ExternalException e)
				{
					mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it, or close the other ones first.";
					Error.InteropServicesExternal(mess,e);
					// Every failure path returns the caller's original filePath, not the
					// redirected MyDrawings name.
					return filePath;
				}
				catch(OutOfMemoryException om)
				{
					Error.OutOfMemory(om);
					return filePath;
				}
				catch(Exception g)
				{
					mess = "Unable to save your work. It's possible that your system is out of memory and you should close some work. Also, some image formats are not able to be converted to the format you chose. If you changed the name of the image, check your spelling and the extension: .jpg, .bmp, .png etc. It is also possible your image has been corrupted. You may try to open it in another window, but you may have to delete it and start all over. Sorry... it's not our fault. Your sister(brother) may have hosed your computer and kept silent. Here's what your computer says, but if it doesn't make sense, don't blame us. Call Bill Gates : ";
					Error.Generic(mess,g);
					return filePath;
				}
			}
			return newPath;
		}//end SaveImageAsType

		/// <summary>
		/// Writes to filePath exactly as given, with no MyDrawings redirection and no dialog. The
		/// format comes from fileExt rather than from filePath's own extension. It returns true
		/// only when one of the five cases finished. Any exception is swallowed and yields false,
		/// with no message.
		/// </summary>
		public bool SaveTempImage(string fileExt, string filePath, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			// Lower-casing means .PNG selects the png case.
			fileExt = fileExt.ToLower();
			bool saved = false;
			try
			{
				switch(fileExt)
				{
					case ".bmp":
					{
						System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight,curImage.PixelFormat);
						System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
						gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
						gbitmap.Dispose();
						// As in the other savers, curImage is disposed before the write, so it is
						// gone even when the method returns false because Save threw.
						curImage.Dispose();
						curBitmap.Save(filePath,System.Drawing.Imaging.ImageFormat.Bmp);
						curBitmap.Dispose();
						saved = true;
						break;
					}
					case ".jpg":
					{
						System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
						System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
						gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
						gbitmap.Dispose();
						curImage.Dispose();
						curBitmap.Save(filePath,System.Drawing.Imaging.ImageFormat.Jpeg);
						curBitmap.Dispose();
						saved = true;
						break;
					}
					case ".jpeg":
					{
						System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
						System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
						gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
						gbitmap.Dispose();
						curImage.Dispose();
						curBitmap.Save(filePath,System.Drawing.Imaging.ImageFormat.Jpeg);
						curBitmap.Dispose();
						saved = true;
						break;
					}
					case ".gif":
					{
						System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
						System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
						gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
						gbitmap.Dispose();
						curImage.Dispose();
						curBitmap.Save(filePath,System.Drawing.Imaging.ImageFormat.Gif);
						curBitmap.Dispose();
						saved = true;
						break;
					}
					case ".png":
					{
						System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
						System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
						gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
						gbitmap.Dispose();
						curImage.Dispose();
						curBitmap.Save(filePath,System.Drawing.Imaging.ImageFormat.Png);
						curBitmap.Dispose();
						saved = true;
						break;
					}
					default:
					{
						mess = "Had a little problem. Try saving your work as a different name.";
						msg.Setup(mess,false);	
						msg.ShowDialog();
						break;
					}
				}
			}
			catch(Exception)
			{
				return saved;
			}
			return saved;
		}
		
		/// <summary>
		/// Writes a png copy into MyDrawings and returns its path. It returns fileName unchanged
		/// when the source does not exist. For example, D:\pics\cat.jpg becomes
		/// &lt;MyDrawings&gt;\cat.png.
		/// </summary>
		public string ConvertImageToPng(string fileName, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			if (!File.Exists(fileName))
			{
				return fileName;
			}
			// Keeps the caller's original path, because fileName is overwritten next. Every
			// failure path returns this value.
			string nFileName = fileName;
			fileName = SetPathToMyDrawings(fileName);
			string png_FileName = Path.ChangeExtension(fileName,".png");
			// An existing png is returned as it is. Nothing is drawn or written, and curImage is
			// left undisposed in this case.
			if (File.Exists(png_FileName))
			{
				return png_FileName;
			}
			try
			{
				System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
				System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
				gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
				gbitmap.Dispose();
				curImage.Dispose();
				curBitmap.Save(png_FileName,System.Drawing.Imaging.ImageFormat.Png);
				curBitmap.Dispose();
				nFileName = png_FileName;
			}
			catch(ExternalException e)
			{
				mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it.";
				Error.InteropServicesExternal(mess,e);
				return nFileName;
			}
			catch(OutOfMemoryException om)
			{
				Error.OutOfMemory(om);
				return nFileName;
			}
			catch(Exception g)
			{
				mess = "Unable to convert to png format. Sorry! : ";
				Error.Generic(mess,g);
				return nFileName;
			}
			return nFileName;
		}


		/// <summary>
		/// Writes a quality-controlled JPEG copy into MyDrawings. It follows the same early returns
		/// as ConvertImageToPng.
		/// </summary>
		public string CompressImageToJpg(string fileName, System.Drawing.Image curImage, int imgWidth, int imgHeight, long rate)
		{
			if (!File.Exists(fileName))
			{
				return fileName;
			}
			string nFileName = fileName;
			fileName = SetPathToMyDrawings(fileName);
			// Path.ChangeExtension puts a period in front of an extension that lacks one. For
			// example, cat.png becomes cat.email.jpg, which keeps it apart from the plain .jpg
			// that ConvertImageToJpg writes.
			string jpg_FileName = Path.ChangeExtension(fileName,"email.jpg");
			if (File.Exists(jpg_FileName))
			{
				return jpg_FileName;
			}
			System.Drawing.Imaging.ImageCodecInfo ici = null;
			System.Drawing.Imaging.Encoder e = null;
			System.Drawing.Imaging.EncoderParameter ep = null;
			System.Drawing.Imaging.EncoderParameters eps = new System.Drawing.Imaging.EncoderParameters(1);
			string mime = "image/jpeg";
			// Searches the installed GDI+ encoders for the JPEG one by MIME type. If several
			// match, the loop keeps the last.
			System.Drawing.Imaging.ImageCodecInfo[] imgencoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for (int i=0; i < imgencoders.Length; i++)
			{
				if(imgencoders[i].MimeType == mime)
				{
					ici = imgencoders[i];
				}
			}
			e = System.Drawing.Imaging.Encoder.Quality;
			// rate becomes the JPEG Quality parameter, which GDI+ reads on a 0 to 100 scale. For
			// example, 75 gives medium compression.
			ep = new System.Drawing.Imaging.EncoderParameter(e,rate);
			eps.Param[0] = ep;
			try
			{
				System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
				System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
				gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
				gbitmap.Dispose();
				curImage.Dispose();
				curBitmap.Save(jpg_FileName,ici,eps);
				curBitmap.Dispose();
				nFileName = jpg_FileName;
			
			}
			catch(ExternalException e1)
			{
				mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it.";
				Error.InteropServicesExternal(mess,e1);
				return nFileName;
			}
			catch(OutOfMemoryException om)
			{
				Error.OutOfMemory(om);
				return nFileName;
			}
			catch(Exception g)
			{
				mess = "Unable to compress this jpg format. Sorry! : ";
				Error.Generic(mess,g);
				return nFileName;
			}
			return nFileName;
		}
		
		/// <summary>
		/// Works like ConvertImageToPng, but targets a .jpg beside the redirected name.
		/// png_FileName here holds the .jpg path.
		/// </summary>
		public string ConvertImageToJpg(string fileName, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			if (!File.Exists(fileName))
			{
				return fileName;
			}
			string nFileName = fileName;
			fileName = SetPathToMyDrawings(fileName);
			string png_FileName = Path.ChangeExtension(fileName,".jpg");
			if (File.Exists(png_FileName))
			{
				return png_FileName;
			}
			try
			{
				System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
				System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
				gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
				gbitmap.Dispose();
				curImage.Dispose();
				curBitmap.Save(png_FileName,System.Drawing.Imaging.ImageFormat.Jpeg);
				curBitmap.Dispose();
				nFileName = png_FileName;
			
			}
			catch(ExternalException e)
			{
				mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it.";
				Error.InteropServicesExternal(mess,e);
				return nFileName;
			}
			catch(OutOfMemoryException om)
			{
				Error.OutOfMemory(om);
				return nFileName;
			}
			catch(Exception g)
			{
				mess = "Unable to convert this to jpg format. Sorry! : ";
				Error.Generic(mess,g);
				return nFileName;
			}
			return nFileName;
		}

		/// <summary>
		/// Works like ConvertImageToPng, but writes a bmp. This bitmap uses the default 32bppArgb
		/// format rather than the source's pixel format.
		/// </summary>
		public string ConvertImageToBmp(string fileName, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			if (!File.Exists(fileName))
			{
				return fileName;
			}
			string nFileName = fileName;
			fileName = SetPathToMyDrawings(fileName);
			string png_FileName = Path.ChangeExtension(fileName,".bmp");
			if (File.Exists(png_FileName))
			{
				return png_FileName;
			}
			try
			{
				System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
				System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
				gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
				gbitmap.Dispose();
				curImage.Dispose();
				curBitmap.Save(png_FileName,System.Drawing.Imaging.ImageFormat.Bmp);
				curBitmap.Dispose();
				nFileName = png_FileName;
			
			}
			catch(ExternalException e)
			{
				mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it.";
				Error.InteropServicesExternal(mess,e);
				return nFileName;
			}
			catch(OutOfMemoryException om)
			{
				Error.OutOfMemory(om);
				return nFileName;
			}
			catch(Exception g)
			{
				mess = "Unable to convert this to bmp format. Sorry! : ";
				Error.Generic(mess,g);
				return nFileName;
			}
			return nFileName;
		}

		/// <summary>
		/// Works like ConvertImageToPng, but writes a gif copy into MyDrawings, reusing an existing
		/// one when present.
		/// </summary>
		public string ConvertImageToGif(string fileName, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			if (!File.Exists(fileName))
			{
				return fileName;
			}
			string nFileName = fileName;
			fileName = SetPathToMyDrawings(fileName);
			string png_FileName = Path.ChangeExtension(fileName,".gif");
			if (File.Exists(png_FileName))
			{
				return png_FileName;
			}
			try
			{
				System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
				System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
				gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
				gbitmap.Dispose();
				curImage.Dispose();
				curBitmap.Save(png_FileName,System.Drawing.Imaging.ImageFormat.Gif);
				curBitmap.Dispose();
				nFileName = png_FileName;
			
			}
			catch(ExternalException e)
			{
				mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it.";
				Error.InteropServicesExternal(mess,e);
				return nFileName;
			}
			catch(OutOfMemoryException om)
			{
				Error.OutOfMemory(om);
				return nFileName;
			}
			catch(Exception g)
			{
				mess = "Unable to convert this to gif format. Sorry! : ";
				Error.Generic(mess,g);
				return nFileName;
			}
			return nFileName;
		}

			
		/// <summary>
		/// Overwrites the MyDrawings copy of fileName with curImage and returns the image the
		/// caller should keep using. On success that is the newly saved Bitmap. On failure it is a
		/// fresh load of the last saved file. The passed image is disposed in both cases, so
		/// callers must replace their reference with the return value.
		/// </summary>
		public System.Drawing.Image SaveOpenImageChanges(string fileName, System.Drawing.Image curImage, int imgWidth, int imgHeight)
		{
			if (!File.Exists(fileName))
			{
				// A missing source leaves everything untouched and hands curImage straight back.
				return curImage;
			}
			// The existence check above used the original path, but writing uses the MyDrawings
			// path. A failed write reloads the MyDrawings copy, or the original while there is no
			// such copy yet.
			string lastSavedFileName = File.Exists(SetPathToMyDrawings(fileName)) ? SetPathToMyDrawings(fileName) : fileName;
			fileName = SetPathToMyDrawings(fileName);
			// Redirection changes only the folder, so this extension is the original file's. A
			// .gif source therefore falls through to the default case and is not saved.
			string extension = Path.GetExtension(fileName);
			extension = extension.ToLower();
			try
			{
				switch(extension)
				{
					case ".bmp":
					{
						try
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight,curImage.PixelFormat);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(fileName,System.Drawing.Imaging.ImageFormat.Bmp);
							// The saved bitmap becomes the result and is deliberately not
							// disposed. Ownership passes to the caller.
							curImage = curBitmap;
						}
						catch(System.Runtime.InteropServices.ExternalException e)
						{	
							if (curImage != null)
							{
								curImage.Dispose();
							}
							// Image.FromFile keeps the file open for as long as the returned image
							// lives. The caller therefore holds a lock on lastSavedFileName after
							// a failure.
							curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							// A new exception of the same type carries only the message. Because
							// sibling catches of one try do not catch each other's throws, it
							// reaches the matching outer catch, which reports it.
							throw new System.Runtime.InteropServices.ExternalException(e.Message);
						}
						catch(System.OutOfMemoryException g)
						{
							if (curImage != null)
							{
								curImage.Dispose();
							}
							curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.OutOfMemoryException(g.Message);
						}
						catch(Exception s)
						{
							if (curImage != null)
							{
								curImage.Dispose();
							}
							curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new Exception(s.Message);
						}
						break;
					}
					case ".jpg":
					{
						try
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(fileName,System.Drawing.Imaging.ImageFormat.Jpeg);
							curImage = curBitmap;
						}
						catch(System.Runtime.InteropServices.ExternalException e)
						{	
							if (curImage != null)
							{
								curImage.Dispose();
							}
							curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.Runtime.InteropServices.ExternalException(e.Message);
						}
						catch(System.OutOfMemoryException g)
						{
							if (curImage != null)
							{
								curImage.Dispose();
							}
							curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.OutOfMemoryException(g.Message);
						}
						catch(Exception s)
						{
							if (curImage != null)
							{
								curImage.Dispose();
							}
							curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new Exception(s.Message);
						}
						break;
					}
					case ".jpeg":
					{
						try
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(fileName,System.Drawing.Imaging.ImageFormat.Jpeg);
							curImage = curBitmap;
						}
						catch(System.Runtime.InteropServices.ExternalException e)
						{	if (curImage != null)
						{
							curImage.Dispose();
						}
							 curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.Runtime.InteropServices.ExternalException(e.Message);
						}
						catch(System.OutOfMemoryException g)
						{	if (curImage != null)
						{
							curImage.Dispose();
						}
							 curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.OutOfMemoryException(g.Message);
						}
						catch(Exception s)
						{	if (curImage != null)
						{
							curImage.Dispose();
						}
							 curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new Exception(s.Message);
						}
						break;
					}
					case ".png":
					{
						try
						{
							System.Drawing.Bitmap curBitmap = new System.Drawing.Bitmap(imgWidth,imgHeight);
							System.Drawing.Graphics gbitmap = System.Drawing.Graphics.FromImage(curBitmap);
							gbitmap.DrawImage(curImage,0,0,imgWidth,imgHeight);
							gbitmap.Dispose();
							curImage.Dispose();
							curBitmap.Save(fileName,System.Drawing.Imaging.ImageFormat.Png);
							curImage = curBitmap;
						}
						catch(System.Runtime.InteropServices.ExternalException e)
						{	if (curImage != null)
						{
							curImage.Dispose();
						}
							 curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.Runtime.InteropServices.ExternalException(e.Message);
						}
						catch(System.OutOfMemoryException g)
						{	if (curImage != null)
						{
							curImage.Dispose();
						}
							 curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new System.OutOfMemoryException(g.Message);
						}
						catch(Exception s)
						{	if (curImage != null)
						{
							curImage.Dispose();
						}
							 curImage = System.Drawing.Image.FromFile(lastSavedFileName);
							throw new Exception(s.Message);
						}
						break;
					}
					default:
					{
						// No save happens here. curImage is returned exactly as it was passed in
						// and is not disposed.
						mess = "Unable to save: Check your spelling for a proper extension such as .bmp, .jpg, .png ";
						msg.Setup(mess,false);	
						msg.ShowDialog();
						break;
					}
				}
			}
			catch(ExternalException e)
			{
				mess = "You can't have the same image open more than once and save changes. You will have to rename it when you save it, or close the other ones first.";
				Error.InteropServicesExternal(mess,e);
			}
			catch(OutOfMemoryException om)
			{
				Error.OutOfMemory(om);
			}
			catch(Exception g)
			{
				mess = "A generic error in the .Net Framework made it impossible to save your work. We are reloading your image as it was the last time changes were saved. Some image formats are not able to be converted to the format you chose. If you changed the name of the image, check your spelling and the extension: .jpg, .bmp, .png etc. ";
				Error.Generic(mess,g);
			}
			// Returns the saved bitmap, the reloaded image, or the untouched input, depending on
			// which path was taken.
			return curImage;
		}//end SaveOpenImageChanges
		#endregion
	}
}
