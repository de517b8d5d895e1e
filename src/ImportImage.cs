/*
 * Lets the user view the pictures in one folder as thumbnails, tick some of them, and copy those
 * into a folder under the application's MyDrawings directory, where new subfolders can also be
 * made. On load, a thread-pool thread lists the .jpg, .jpeg, .bmp, .png and .gif files in
 * FolderName and merges them into one sorted list. A second pool thread then makes 80x80
 * thumbnails in that order, while the UI thread adds one list item per file. Worker threads reach
 * controls only through BeginInvoke, and the counters they share with the UI thread go through
 * properties that lock the form. Help requests pass each control's Tag text to the parent window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PainterBeta
{
	public partial class ImportImage : System.Windows.Forms.Form
	{
		#region instance_Properties
		/// <summary>
		/// Prefix for lblImageCount; the count is appended once the files are listed, e.g. "Images
		/// in this directory: 12".
		/// </summary>
		private const string imageText = "Images in this directory: ";
		/// <summary>
		/// Last index of the first thumbnail batch, so the first pass makes at most 50 thumbnails
		/// (indices 0 to 49).
		/// </summary>
		private const int stopThumbsConstant = 49;

        /// <summary>
        /// Parent window taken from ParentForm.parentWindow; used here only to forward help text.
        /// </summary>
        private ParentForm mom;
		private System.Windows.Forms.TreeNode topNode;
		/// <summary>
		/// Application base directory; new folders and copies are placed by combining it with the
		/// tree path of the selected node.
		/// </summary>
		string appPath;
		string myDrawingsPath;
		private System.Drawing.Image.GetThumbnailImageAbort tnCallBack;
		private string folderName;
		private int imageCount;
		private int thumbCount;
		/// <summary>
		/// Last imageFullNames index that the current thumbnail pass will process; ImagesListIndex
		/// is the next index to process, so a later pass resumes where the previous one stopped.
		/// </summary>
		private int stopThumbs;
		private int imagesListIndex;
		/// <summary>
		/// Full paths of the pictures in the folder, sorted; the item order in listView and the
		/// image order in imagesList both follow it.
		/// </summary>
		private System.Collections.ArrayList imageFullNames;
		/// <summary>
		/// Per-extension results of the folder search, merged into imageFullNames by CombineArrays.
		/// </summary>
		private string[] jpgs, jpegs, bmps, pngs, gifs; 
		private Message msg;
		#endregion
		#region Controls
		/// <summary>
		/// Thumbnail store for listView, created in Setup rather than by the designer, with 80x80
		/// pixels per image.
		/// </summary>
		private System.Windows.Forms.ImageList imagesList;
		private System.Windows.Forms.Label lblFolderPath;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.Label lblSelectedFolder;
		private System.Windows.Forms.TreeView treeFolderView;
		private System.Windows.Forms.TextBox txtNewFolder;
		private System.Windows.Forms.Button btnCreateFolder;
		private System.Windows.Forms.Label lblImageCount;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblThumbCount;
		private System.Windows.Forms.Button btnGetSelections;
		private System.Windows.Forms.Label lblCopying;
		private System.Windows.Forms.Label lblBrowseAgain;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label lblMouseIcon;
		private System.Windows.Forms.Label lblCopyTo;
		private System.Windows.Forms.Button btnLoadMore;
		#endregion
		#region Constructor

        /// <summary>
        /// InitializeComponent must run before Setup, which fills controls that the designer
        /// creates.
        /// </summary>
        public ImportImage()
        {
			mom = PainterBeta.ParentForm.parentWindow;
            InitializeComponent();
			Setup();
        }
		#endregion

		#region Properties
		/// <summary>
		/// The folder being browsed. It must be set before the form loads, since LoadArrays
		/// searches it. Every accessor here locks the form because worker threads read and write
		/// these values.
		/// </summary>
		public string FolderName
		{
			get {lock(this){return folderName;}}
			set {lock(this){folderName = value;}}
		}
		public int ImageCount
		{
			get {lock(this){return imageCount;}}
			set {lock(this){imageCount = value;}}
		}
		public int ThumbCount
		{
			get {lock(this){return thumbCount;}}
			set {lock(this){thumbCount = value;}}
		}
		public int StopThumbs
		{
			get {lock(this){return stopThumbs;}}
			set {lock(this){stopThumbs = value;}}
		}
		public int ImagesListIndex
		{
			get {lock(this){return imagesListIndex;}}
			set {lock(this){imagesListIndex = value;}}
		}
		#endregion
		#region Private_Instance_Methods

		/// <summary>
		/// Double buffering, with all painting done in WM_PAINT, to cut flicker while thumbnails
		/// arrive.
		/// </summary>
		private void SetStyles()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		private void Setup()
		{
			appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString();
			myDrawingsPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString()+"MyDrawings";
			topNode = new TreeNode(myDrawingsPath);
			// The top node's Text is the directory name MyDrawings, so any node's FullPath is that
			// folder's path relative to appPath; folder creation and copying rely on this.
			topNode.Text = new DirectoryInfo(myDrawingsPath).Name;
			treeFolderView.Nodes.Add(topNode);
			treeFolderView.SelectedNode = topNode;
			// Builds the whole subfolder tree recursively before the form is shown.
			this.LoadTreeView(myDrawingsPath,treeFolderView.Nodes[0]);
			SetStyles();
			tnCallBack = new System.Drawing.Image.GetThumbnailImageAbort(tnCallBackMethod);
			imageFullNames = new System.Collections.ArrayList();
			lblImageCount.Text = imageText;
			imagesList = new ImageList();
			imagesList.ImageSize = new Size(80,80);
			listView.LargeImageList = imagesList;
			msg = new Message();
			ResetVariables();
		}

		/// <summary>
		/// Returns labels, buttons, counters and both image lists to their starting state before a
		/// folder loads; treeFolderView.SelectedNode must not be null here.
		/// </summary>
		private void ResetVariables()
		{
			lblSelectedFolder.Text = treeFolderView.SelectedNode.FullPath.ToString();
			lblFolderPath.Text = "Viewing: "+FolderName;
			lblStatus.Text = "Preparing to load... ";
			lblImageCount.Text = imageText;
            txtNewFolder.Text = "Type Here";
			lblBrowseAgain.Text = "";
			lblCopying.Text = "";
			btnCreateFolder.Enabled = false;
			btnGetSelections.Enabled = true;
			btnOK.Enabled = false;
			ThumbCount = 0;
			ImageCount = 0;
			// Restores the first-batch limit, so a new load makes at most 50 thumbnails.
			StopThumbs = stopThumbsConstant;
			ImagesListIndex = 0;
			btnLoadMore.Enabled = false;
			imageFullNames.Clear();
			imagesList.Images.Clear();
			listView.Items.Clear();
		}

		/// <summary>
		/// Abort callback that GetThumbnailImage requires; returning false never asks it to stop.
		/// </summary>
		public bool tnCallBackMethod()
		{
			return false;
		}

		#region Separate_Threads

		/// <summary>
		/// Delegates used with BeginInvoke so that worker threads run error reporting and thumbnail
		/// adding on the UI thread.
		/// </summary>
		private delegate void AccessDenied(UnauthorizedAccessException e);
		private delegate void InputOutput(IOException ie);
		private delegate void DirNotFoundError(DirectoryNotFoundException e);
		private delegate void MemoryError(OutOfMemoryException e);
		private delegate void DirError(Exception e);
		private delegate void AddThumbnail(Image img);

		/// <summary>
		/// Runs on a thread-pool thread. Errors are posted to the UI thread rather than reported
		/// here, and CombineArrays runs on whatever the search found.
		/// </summary>
		private void LoadArrays()
		{
			object[] args;
			// Emptied first, so a folder that can't be listed shows no pictures and the load still
			// finishes.
			jpgs = jpegs = bmps = pngs = gifs = new string[0];
			try
			{
				jpgs = Directory.GetFiles(FolderName, "*.jpg");
				jpegs = Directory.GetFiles(FolderName, "*.jpeg");
				bmps = Directory.GetFiles(FolderName, "*.bmp");
				pngs = Directory.GetFiles(FolderName, "*.png");
				gifs = Directory.GetFiles(FolderName, "*.gif");
				ImageCount = jpgs.Length + jpegs.Length + bmps.Length + pngs.Length + gifs.Length;
			}
			catch(UnauthorizedAccessException UA)
			{
				args = new Object[]{UA};
				BeginInvoke(new AccessDenied(this.NoAccess),args);
			}
			catch(DirectoryNotFoundException DNF)
			{
				args = new Object[]{DNF};
				BeginInvoke(new DirNotFoundError(this.NoDirectory),args);
			}
			catch(IOException ie)
			{
				args = new Object[]{ie};
				BeginInvoke(new InputOutput(this.IOexception),args);
			}
			catch(Exception ex)
			{
				args = new Object[]{ex};
				BeginInvoke(new DirError(this.GenericError),args);
			}
			CombineArrays();
		}


		/// <summary>
		/// Still on the worker thread. Posts the status text, merges and sorts the paths, then
		/// starts GetThumbnails on a second pool thread and posts GetFiles to the UI thread, so
		/// list filling and thumbnail creation run side by side.
		/// </summary>
		private void CombineArrays()
		{
			object[] args = new object[]{this, EventArgs.Empty};
			BeginInvoke(new EventHandler(this.SetInitialStatus), args);
			foreach(string file in jpgs)
			{
				imageFullNames.Add(file);
				Application.DoEvents();
			}
			foreach(string file in jpegs)
			{
				imageFullNames.Add(file);
				Application.DoEvents();
			}
			foreach(string file in bmps)
			{
				imageFullNames.Add(file);
				Application.DoEvents();
			}
			foreach(string file in pngs)
			{
				imageFullNames.Add(file);
				Application.DoEvents();
			}
			foreach(string file in gifs)
			{
				imageFullNames.Add(file);
				Application.DoEvents();
			}
			// Sorting by full path fixes one order for both the list items and the thumbnails. For
			// example, b.png and a.jpg become a.jpg at 0 and b.png at 1.
			imageFullNames.Sort();
			ImageCount = imageFullNames.Count;
			MethodInvoker getThumbs = new MethodInvoker(this.GetThumbnails);
			getThumbs.BeginInvoke(null, null);
			BeginInvoke(new EventHandler(this.GetFiles), args);
		}

		private void SetInitialStatus(Object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			lblStatus.Text = "Creating Images....";
			lblThumbCount.Text = "";
			lblImageCount.Text = imageText + ImageCount.ToString();
		}

		/// <summary>
		/// Runs on the UI thread. Item i gets image index i, the same position at which
		/// GetThumbnails adds that file's thumbnail to imagesList. Each item therefore shows its
		/// own picture once it arrives, and none before that.
		/// </summary>
		private void GetFiles(object sender, EventArgs ee)
		{
			this.Cursor = Cursors.WaitCursor;
			int i = 0;
			try
			{
				object[] args;
				foreach(string file in imageFullNames)
				{
					listView.Items.Add(Path.GetFileName(file), i); i++;
					Application.DoEvents();
					if(i==4) // 4 is the number of thumbnails that are processed in a batch.
					{
						args = new object[]{this, EventArgs.Empty};
						BeginInvoke(new EventHandler(this.UpdateLV), args);
					}
				}
			}
			catch(UnauthorizedAccessException uA)
			{
				Error.UnauthorizedAccess(uA);
			}
			catch(DirectoryNotFoundException dNF)
			{
				Error.DirectoryNotFound(dNF);
			}
			catch(IOException iE)
			{
				Error.IOexception(iE);
			}
			catch(Exception exc)
			{
				Error.Generic(exc);
			}
		}

		/// <summary>
		/// Worker-thread loop that makes thumbnails from ImagesListIndex through StopThumbs. On a
		/// first call with 12 images, 11 &lt;= 49, so StopThumbs becomes 11 and indices 0 to 11
		/// load. With 120 images StopThumbs stays 49, so 50 thumbnails load and UpdateUI enables
		/// Load More. With no images StopThumbs becomes -1 and the loop does not run.
		/// </summary>
		private void GetThumbnails()
		{
			object[] args = new object[]{this, EventArgs.Empty};
			if(ImageCount-1 <= StopThumbs)
			{
				StopThumbs = ImageCount-1;
			}
			string file = "";
			try
			{
				while(ImagesListIndex <= StopThumbs)
				{		
					file = imageFullNames[ImagesListIndex].ToString();
					Image img;
					try
					{
						img = Image.FromFile(file);
					}
					catch(Exception)
					{
						// A picture that can't be read gets a blank thumbnail, so it keeps its place
						// and the pictures after it still load.
						img = new Bitmap(80, 80);
					}
					// Scales to 80x80, the same size as imagesList.ImageSize.
					Image imgSmall = img.GetThumbnailImage(80, 80, tnCallBack, IntPtr.Zero);
					// Added on the UI thread, which paints from the list.
					BeginInvoke(new AddThumbnail(imagesList.Images.Add), new object[]{imgSmall});
					// Image.FromFile keeps the source file open until the image is disposed.
					// imagesList keeps imgSmall.
					img.Dispose();
					// Counters are advanced only after the add is posted, so ImagesListIndex
					// always points at the first file not yet handled.
					ThumbCount +=1;
					ImagesListIndex +=1;
					Application.DoEvents();
					lblThumbCount.BeginInvoke(new EventHandler(this.UpdatelblThumb), args);
					if(ThumbCount%4 == 0) // 4 is the number of thumbnails that are processed in a batch.
					{
						listView.BeginInvoke(new EventHandler(this.UpdateLV), args);
					}
				}
			}
			catch(UnauthorizedAccessException uA)
			{
				args = new Object[]{uA};
				BeginInvoke(new AccessDenied(this.NoAccess),args);
			}
			catch(OutOfMemoryException OOM)
			{
				args = new Object[]{OOM};
				BeginInvoke(new MemoryError(this.MemoryGone),args);
			}
			catch(Exception exc)
			{
				args = new Object[]{exc};
				BeginInvoke(new DirError(this.GenericError),args);
			}
			// Posted both when the loop ends and when an error stops it, so the cursor and status
			// text are reset in either case.
			BeginInvoke(new EventHandler(this.UpdateUI), new object[]{this, EventArgs.Empty});
		}

		private void UpdateLV(Object o, EventArgs p)
		{
			listView.Invalidate(listView.ClientRectangle, true);
		}

		private void UpdatelblThumb(Object o, EventArgs p)
		{
			lblThumbCount.Text = ThumbCount.ToString();
		}

		/// <summary>
		/// Enables Load More only while files remain beyond StopThumbs.
		/// </summary>
		private void UpdateUI(Object o, EventArgs e)
		{   
			if(StopThumbs < ImageCount-1)
			{
				btnLoadMore.Enabled = true;
			}
			else
			{
				btnLoadMore.Enabled = false;
			}
			this.Cursor = Cursors.Default;
			lblStatus.Text = "Finished!";
			lblThumbCount.Text = ThumbCount.ToString();
			listView.Invalidate();
		}
		#endregion

		/// <summary>
		/// Adds one child node per subfolder and recurses, so the tree mirrors the whole folder
		/// hierarchy. A folder that can't be read is passed to Error and its subtree is left out,
		/// while the other branches still load.
		/// </summary>
		private void LoadTreeView(string topFolderPath, TreeNode parentNode)
		{
            try
            {
                string[] folderList = Directory.GetDirectories(topFolderPath);
                if (folderList.Length != 0)
                {
                    foreach (string folderPath in folderList)
                    {
                        TreeNode folderNode = new TreeNode(folderPath);
                        folderNode.Text = new DirectoryInfo(folderPath).Name;
                        parentNode.Nodes.Add(folderNode);
                        LoadTreeView(folderPath, folderNode);
                    }
                }
            }
				//Exception handlers
            catch (UnauthorizedAccessException UA)
            {
                Error.UnauthorizedAccess(UA);
            }
            catch (IOException IOe)
            {
                Error.IOexception(IOe);
            }
		}

		private void treeFolderView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			lblSelectedFolder.Text = treeFolderView.SelectedNode.FullPath.ToString();
		}

		/// <summary>
		/// Builds the new path from the selected node's tree path. For example, with node
		/// MyDrawings\Cats selected and "Tabby" typed, the result is appPath +
		/// "MyDrawings\Cats//Tabby".
		/// </summary>
		private void btnCreateFolder_Click(object sender, System.EventArgs e)
		{
			string input = txtNewFolder.Text.ToString();
			string directoryPath = Path.Combine(appPath, lblSelectedFolder.Text.ToString()+"//"+input);
			try
			{
				DirectoryInfo dirInfo = Directory.CreateDirectory(directoryPath);
				TreeNode dirNode = new TreeNode(directoryPath);
				dirNode.Text = dirInfo.Name;
				// If the folder already exists, CreateDirectory still succeeds and another node
				// with the same name is added.
				treeFolderView.SelectedNode.Nodes.Add(dirNode);
				treeFolderView.SelectedNode = dirNode;
				lblSelectedFolder.Text = treeFolderView.SelectedNode.FullPath.ToString();
				treeFolderView.Invalidate();
			}
			catch(ArgumentException)
			{
				// An ArgumentException here comes from characters that a path cannot contain.
				string msgFont = "Just type a simple name and don't use punctuation or weird characters. Keep it simple! ";
				msg.Setup(msgFont, false);
				msg.ShowDialog();
			}
			catch(IOException ex)
			{
				Error.IOexception(ex);
			}
			// Disabled after every attempt; typing in txtNewFolder enables it again.
			btnCreateFolder.Enabled = false;
		}

		#region ExceptionHandlers
		private void GenericError(Exception e)
		{
			Error.Generic(e);
		}

		private void NoAccess(UnauthorizedAccessException e)
		{
			Error.UnauthorizedAccess(e);
		}

		private void IOexception(IOException ie)
		{
			Error.IOexception(ie);
		}

		private void NoDirectory(DirectoryNotFoundException e)
		{
			Error.DirectoryNotFound(e);
		}

		private void MemoryGone(OutOfMemoryException e)
		{
			Error.OutOfMemory(e);
		}
		#endregion

		private void btnGetSelections_Click(object sender, System.EventArgs e)
		{
			btnGetSelections.Enabled = false;
			GetImages();
		}

		/// <summary>
		/// Copies the checked items in list order and stops at the first failure, leaving Copy
		/// enabled so the user can retry. InitializeIsTrue stays true only when nothing was
		/// checked, in which case a notice is shown instead of the finished text.
		/// </summary>
		private void GetImages()
		{
			string imageName, filePath;
			bool InitializeIsTrue = true;
			ListView.CheckedListViewItemCollection items = listView.CheckedItems;
			foreach(ListViewItem item in items)
			{
				imageName = item.Text.ToString();
				// The item text is the bare file name, so the source is rebuilt from FolderName.
				filePath = Path.Combine(FolderName, imageName);
				if(!CopyImages(filePath, imageName))
				{
					lblCopying.Text = "Copy Failure!";
					btnGetSelections.Enabled = true;
					return;
				}
				lblCopying.Text = "Copying : "+imageName;
				InitializeIsTrue = false;
			}
			if(!InitializeIsTrue)
			{
				lblCopying.Text = "Copies Finished!";
				lblBrowseAgain.Text = "Browse Another Folder?";
				btnOK.Enabled = true;
			}
			else
			{
				btnGetSelections.Enabled = true;
				msg.Setup("First Check the images to copy.", false);
				msg.ShowDialog();
			}
		}

		/// <summary>
		/// Copies into the selected folder and overwrites any file of the same name there. Each
		/// failure is passed to Error before false is returned.
		/// </summary>
		private bool CopyImages(string imagePath, string imageName)
		{
			try
			{
				string destinationPath = Path.Combine(appPath, lblSelectedFolder.Text.ToString()+"//"+imageName);
				File.Copy(imagePath, destinationPath,true);
				return true;
			}
			catch(UnauthorizedAccessException uAe)
			{
				NoAccess(uAe);
				return false;
			}
			catch(IOException ioe)
			{
				Error.IOexception(ioe);
				return false;
			}
			catch(Exception ex)
			{
				GenericError(ex);
				return false;
			}
		}

		/// <summary>
		/// Resets the form, then starts LoadArrays on a thread-pool thread, so that listing files
		/// and making thumbnails don't block the UI.
		/// </summary>
		private void ImportImage_Load(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			ResetVariables();
			MethodInvoker LoadTheArrays = new MethodInvoker(this.LoadArrays);
			LoadTheArrays.BeginInvoke(null,null);
		}
		#endregion

		#region Events
		/// <summary>
		/// When the form is shown with ShowDialog, this button's DialogResult of OK closes it; the
		/// handler adds nothing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The button's DialogResult is No. Close also ends the form when it is shown modelessly,
		/// where DialogResult does not close it.
		/// </summary>
		private void btnNo_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region HelpRequests
		/// <summary>
		/// Shared by designer-wired controls: sends the sender's Tag text to the matching help
		/// method on mom and marks the request handled. HelpRequest2 to 4 do the same with
		/// PeedyHelp2 to 4.
		/// </summary>
		private void HelpRequest1( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			Control aControl = (Control)sender;
			mom.PeedyHelp1((string)aControl.Tag);
			hlpevent.Handled=true;
		}

		private void HelpRequest2( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			Control aControl = (Control)sender;
			mom.PeedyHelp2((string)aControl.Tag);
			hlpevent.Handled=true;
		}

		private void HelpRequest3( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			Control aControl = (Control)sender;
			mom.PeedyHelp3((string)aControl.Tag);
			hlpevent.Handled=true;
		}

		private void HelpRequest4( object sender, System.Windows.Forms.HelpEventArgs hlpevent )
		{
			Control aControl = (Control)sender;
			mom.PeedyHelp4((string)aControl.Tag);
			hlpevent.Handled=true;
		}
		#endregion


		private void txtNewFolder_TextChanged(object sender, System.EventArgs e)
		{
			btnCreateFolder.Enabled = true;
		}

		/// <summary>
		/// Raises the limit to the last index and reruns GetThumbnails, which resumes at
		/// ImagesListIndex, so earlier thumbnails are not made again. For example, with 120 images
		/// this pass makes indices 50 through 119.
		/// </summary>
		private void btnLoadMore_Click(object sender, System.EventArgs e)
		{
			StopThumbs = ImageCount-1;
			MethodInvoker getThumbs = new MethodInvoker(this.GetThumbnails);
			getThumbs.BeginInvoke(null, null);
			btnLoadMore.Enabled = false;
		}
		#endregion

	}
}
