/*
 * A dialog that lets the user browse folders under the application's MyDrawings folder, see 80x80
 * thumbnails of the .jpg, .jpeg, .bmp, .png and .gif files in the selected folder, and check the
 * files to open. Picking a folder resets the shared counters and lists, then lists the files on a
 * thread-pool thread. That thread starts a second thread-pool thread that decodes thumbnails in
 * batches, while the list view is filled on the form's thread. Results, status labels and errors
 * go back to the form's thread through BeginInvoke. On Open, the checked files' full paths are
 * gathered into the public selections list before the form closes.
 */
namespace PainterBeta
{
    #region uses
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using System.Security.Permissions;

    using System.Reflection;
    using System.Media;
    #endregion



    public class OpenFile : Form
    {
        /// <summary>
        /// Prefix for the image-count label; the count is appended to it once it is known.
        /// </summary>
        const string imageText = "Images in this directory: ";
        /// <summary>
        /// Last list index decoded in the first thumbnail batch, so a folder shows at most 50
        /// thumbnails until Load More is clicked.
        /// </summary>
        const int stopThumbsConstant = 49;

        /// <summary>
        /// Lets only the outermost LoadTreeView call clear the node it is given; nested calls see
        /// it set and skip the clear.
        /// </summary>
        bool parentCleared;
        ParentForm mom;
        TreeNode topNode;

        string appPath;
        string myDrawingsPath;

        /// <summary>
        /// Abort callback that GetThumbnailImage requires; it is built once in Setup and reused for
        /// every thumbnail.
        /// </summary>
        Image.GetThumbnailImageAbort tnCallBack;

        string folderName;
        int imageCount;
        int thumbCount;
        int stopThumbs;
        int imagesListIndex;

        /// <summary>
        /// Sorted full paths of the current folder's images; the position of a path here is both
        /// its list-view image index and its place in imagesList.
        /// </summary>
        ArrayList imageFullNames;

        /// <summary>
        /// Per-extension results of the directory search, joined into imageFullNames by
        /// CombineArrays.
        /// </summary>
        string[] jpgs;
        string[] jpegs;
        string[] bmps;
        string[] pngs;
        string[] gifs;

        //holds file names from checkboxes selected in listview
        public ArrayList selections;

        Message msg;
        /// <summary>
        /// Created in Setup rather than by the designer; thumbnails are appended to it in the same
        /// order as imageFullNames.
        /// </summary>
        private ImageList imagesList;
        private ListView listView;
        private TreeView treeFolderView;
        private Label lblImageCount;
        private Label lblThumbCount;
        private Label lblStatus;
        private Button btnOpen;
        private Button btnCancel;
        private Label lblSelectedFolder;
        private ImageList imageList1;
        private Button btnLoadMore;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The parent window is read first because the help handlers call it. Setup runs after
        /// InitializeComponent because it sets label text and the list view's image list on
        /// controls that must already exist.
        /// </summary>
        public OpenFile()
        {
            mom = PainterBeta.ParentForm.parentWindow;
            InitializeComponent();
            Setup();
        }

        #region properties
        /// <summary>
        /// Every property below takes the form's lock, because the form's thread and the loader
        /// threads read and write the same counters.
        /// </summary>
        public string FolderName
        {
            get
            {
                lock (this)
                {
                    return folderName;
                }
            }
            set
            {
                lock (this)
                {
                    folderName = value;
                }
            }
        }

        public int ImageCount
        {
            get
            {
                lock (this)
                {
                    return imageCount;
                }
            }
            set
            {
                lock (this)
                {
                    imageCount = value;
                }
            }
        }

        public int ThumbCount
        {
            get
            {
                lock (this)
                {
                    return thumbCount;
                }
            }
            set
            {
                lock (this)
                {
                    thumbCount = value;
                }
            }
        }

        /// <summary>
        /// Index of the last file the current thumbnail pass will decode; GetThumbnails lowers it
        /// to the last index when the folder holds fewer files.
        /// </summary>
        public int StopThumbs
        {
            get
            {
                lock (this)
                {
                    return stopThumbs;
                }
            }
            set
            {
                lock (this)
                {
                    stopThumbs = value;
                }
            }
        }

        /// <summary>
        /// Next file to decode; it survives between passes, so Load More continues where the first
        /// batch stopped.
        /// </summary>
        public int ImagesListIndex
        {
            get
            {
                lock (this)
                {
                    return imagesListIndex;
                }
            }
            set
            {
                lock (this)
                {
                    imagesListIndex = value;
                }
            }
        }
        #endregion

        #region dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenFile));
            this.listView = new System.Windows.Forms.ListView();
            this.treeFolderView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblSelectedFolder = new System.Windows.Forms.Label();
            this.lblImageCount = new System.Windows.Forms.Label();
            this.lblThumbCount = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLoadMore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.CheckBoxes = true;
            this.listView.Location = new System.Drawing.Point(8, 8);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(520, 264);
            this.listView.TabIndex = 0;
            this.listView.Tag = "Check the box next to the drawing you want to open!";
            this.listView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest4);
            // 
            // treeFolderView
            // 
            this.treeFolderView.HideSelection = false;
            this.treeFolderView.ImageIndex = 2;
            this.treeFolderView.ImageList = this.imageList1;
            this.treeFolderView.Location = new System.Drawing.Point(8, 328);
            this.treeFolderView.Name = "treeFolderView";
            this.treeFolderView.SelectedImageIndex = 2;
            this.treeFolderView.Size = new System.Drawing.Size(232, 160);
            this.treeFolderView.TabIndex = 1;
            this.treeFolderView.Tag = "Select another folder to look through!";
            this.treeFolderView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolderView_AfterSelect);
            this.treeFolderView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest1);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblSelectedFolder
            // 
            this.lblSelectedFolder.Location = new System.Drawing.Point(16, 280);
            this.lblSelectedFolder.Name = "lblSelectedFolder";
            this.lblSelectedFolder.Size = new System.Drawing.Size(272, 40);
            this.lblSelectedFolder.TabIndex = 2;
            this.lblSelectedFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblImageCount
            // 
            this.lblImageCount.Location = new System.Drawing.Point(296, 280);
            this.lblImageCount.Name = "lblImageCount";
            this.lblImageCount.Size = new System.Drawing.Size(232, 23);
            this.lblImageCount.TabIndex = 3;
            this.lblImageCount.Text = "label1";
            // 
            // lblThumbCount
            // 
            this.lblThumbCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThumbCount.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.lblThumbCount.Location = new System.Drawing.Point(456, 312);
            this.lblThumbCount.Name = "lblThumbCount";
            this.lblThumbCount.Size = new System.Drawing.Size(72, 32);
            this.lblThumbCount.TabIndex = 4;
            this.lblThumbCount.Text = "label1";
            this.lblThumbCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(296, 312);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(152, 32);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "label1";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOpen
            // 
            this.btnOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpen.ImageList = this.imageList1;
            this.btnOpen.Location = new System.Drawing.Point(288, 432);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(64, 23);
            this.btnOpen.TabIndex = 6;
            this.btnOpen.Tag = "Click here when you\'ve checked the drawing you want to open!";
            this.btnOpen.Text = "Open";
            this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnOpen.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest3);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.ImageList = this.imageList1;
            this.btnCancel.Location = new System.Drawing.Point(432, 432);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Tag = "Whoa! Click here if you don\'t want to open a drawing anymore!";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // btnLoadMore
            // 
            this.btnLoadMore.Enabled = false;
            this.btnLoadMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoadMore.Location = new System.Drawing.Point(432, 368);
            this.btnLoadMore.Name = "btnLoadMore";
            this.btnLoadMore.TabIndex = 8;
            this.btnLoadMore.Tag = "Click here to load the rest of the drawings and images!";
            this.btnLoadMore.Text = "Load More";
            this.btnLoadMore.Click += new System.EventHandler(this.btnLoadMore_Click);
            this.btnLoadMore.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequest2);
            // 
            // OpenFile
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(536, 510);
            this.Controls.Add(this.btnLoadMore);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblThumbCount);
            this.Controls.Add(this.lblImageCount);
            this.Controls.Add(this.lblSelectedFolder);
            this.Controls.Add(this.treeFolderView);
            this.Controls.Add(this.listView);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenFile";
            this.Text = "Open A Drawing or Photo";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OpenFile_Closing);
            this.Load += new System.EventHandler(this.OpenFile_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region form closing
        private void OpenFile_Closing (object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        #endregion

        #region form load
        /// <summary>
        /// Setup has already pointed FolderName at MyDrawings and cleared state, but the values are
        /// set again here before the first listing starts.
        /// </summary>
        private void OpenFile_Load(object sender, System.EventArgs e)
        {
            //first-time load
            FolderName = myDrawingsPath;
            ResetVariables();
            //call to method separate from the main thread for arrays
            MethodInvoker mi = new MethodInvoker(LoadArrays);
            // The delegate runs LoadArrays on a thread-pool thread, so the tree below is built on
            // the form's thread while files are listed.
            mi.BeginInvoke(null,null);
            ResetTreeview();
        }

        /// <summary>
        /// Builds the MyDrawings path from the application base directory with no separator added,
        /// creates the tree's root node and the shared lists, and attaches the 80x80 thumbnail list
        /// to the list view.
        /// </summary>
        private void Setup()
        {
            appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString();
            myDrawingsPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString() + "MyDrawings";
            FolderName = myDrawingsPath;

            topNode = new TreeNode(myDrawingsPath);
            // The node keeps the full path as its constructor text, but shows only the folder
            // name; FullPath therefore starts with "MyDrawings".
            topNode.Text = new DirectoryInfo(myDrawingsPath).Name;

            tnCallBack = new Image.GetThumbnailImageAbort(tnCallBackMethod);
            imageFullNames = new ArrayList();

            selections = new ArrayList();

            //v1.0.1
            lblImageCount.Text = imageText;

            //create ImageList and set properties
            imagesList = new ImageList();

            //thumbnails dimensions
            imagesList.ImageSize = new Size(80, 80);
            listView.LargeImageList = imagesList;

            msg = new Message();

            // Must come after selections, imageFullNames and imagesList are created, since
            // ResetVariables clears all three.
            ResetVariables();
        }
        #endregion

        #region resets
        //we use these things on reload as well
        private void ResetTreeview()
        {
            // Rebuilds the folder tree from the root. Setting SelectedNode here in code raises
            // AfterSelect with Action Unknown, which the handler ignores, so no second load
            // starts.
            treeFolderView.Nodes.Clear();
            treeFolderView.Nodes.Add(topNode);
            //Highlight the top node
            treeFolderView.SelectedNode = topNode;
            //Update
            lblSelectedFolder.Text = treeFolderView.SelectedNode.FullPath.ToString();
            //recursive method call
            LoadTreeView(myDrawingsPath, treeFolderView.Nodes[0]);
        }

        /// <summary>
        /// Maps the chosen node to a disk folder and reloads it. For example, with appPath
        /// "C:\App\" and node path "MyDrawings\Trips", FolderName becomes
        /// "C:\App\MyDrawings\Trips". The wait cursor and the disabled tree are undone in UpdateUI.
        /// </summary>
        private void ResetTreeviewAfterSelect()
        {
            Cursor = Cursors.WaitCursor;
            //Update
            lblSelectedFolder.Text = treeFolderView.SelectedNode.FullPath.ToString();
            //Used when getting file names assigns a new Folder for files
            // The tree's "\" separators become the platform's, since the picture loader takes the
            // path as it is.
            FolderName = Path.Combine(appPath, lblSelectedFolder.Text.ToString().Replace('\\', Path.DirectorySeparatorChar));
            //don't allow changes while loading
            treeFolderView.Enabled = false;

            ResetVariables();

            // Pumps pending messages so the new label, cursor and disabled tree are painted before
            // loading starts.
            Application.DoEvents();

            //call to method separate from the main thread for arrays
            MethodInvoker mi = new MethodInvoker(LoadArrays);
            mi.BeginInvoke(null,null);
        }

        /// <summary>
        /// Clears the counters, status text, selections, file list, thumbnails and list items
        /// before a new folder is loaded. Item image indexes count from 0, so stale thumbnails left
        /// in imagesList would be shown next to the wrong files.
        /// </summary>
        private void ResetVariables()
        {
            lblStatus.Text = "Preparing to load... ";
            lblImageCount.Text = imageText;
            ThumbCount = 0;
            ImageCount = 0;
            // Sets the first batch back to indices 0 through 49.
            StopThumbs = stopThumbsConstant;
            ImagesListIndex = 0;
            btnLoadMore.Enabled = false;

            selections.Clear();
            imageFullNames.Clear();
            imagesList.Images.Clear();
            //v1.0.1
            listView.Items.Clear();
        }
        #endregion

        #region array load
        /// <summary>
        /// Returning false never asks GetThumbnailImage to stop early.
        /// </summary>
        public bool tnCallBackMethod()
        {
            return false;
        }

        /// <summary>
        /// Runs on a thread-pool thread. It searches FolderName once per extension and then always
        /// goes on to CombineArrays, which drives the rest of the load.
        /// </summary>
        private void LoadArrays()
        {
            Application.DoEvents();
            //populate string arrays with contents of directory
            object[] o;
            // Emptied first, so a folder that can't be listed shows no pictures, not the last
            // folder's, and the load still finishes.
            jpgs = jpegs = bmps = pngs = gifs = new string[0];

            // DirectoryNotFoundException derives from IOException, so it has to be caught before
            // the IOException handler, with the catch-all last. Each handler hands the exception
            // to the form's thread for reporting.
            try
            {
                jpgs = Directory.GetFiles(FolderName, "*.jpg");
                jpegs = Directory.GetFiles(FolderName, "*.jpeg");
                bmps = Directory.GetFiles(FolderName, "*.bmp");
                pngs = Directory.GetFiles(FolderName, "*.png");
                gifs = Directory.GetFiles(FolderName, "*.gif");
                // A first count; CombineArrays recounts it from the merged list.
                ImageCount = jpgs.Length + jpegs.Length + bmps.Length + pngs.Length + gifs.Length;
            }
            catch (UnauthorizedAccessException uae)
            {
                o = new object[] {uae};
                BeginInvoke(new AccessDenied(NoAccess), o);
            }
            catch (DirectoryNotFoundException dnf)
            {
                o = new object[] {dnf};
                BeginInvoke(new DirNotFoundError(NoDirectory), o);
            }
            catch (IOException ioe)
            {
                o = new object[] {ioe};
                BeginInvoke(new InputOutput(IOexception), o);
            }
            catch (Exception e)
            {
                o = new object[] {e};
                BeginInvoke(new DirError(GenericError), o);
            }

            // Also reached after an error, with whichever arrays were filled before the failure,
            // so the status still ends on "Finished!".
            CombineArrays();
        }
        #endregion

        #region combine arrays
        /// <summary>
        /// Merges the five arrays into imageFullNames, sorts them by path and counts them. With no
        /// files it posts UpdateUI straight away. Otherwise it starts thumbnail decoding and the
        /// list-view fill together.
        /// </summary>
        private void CombineArrays()
        {
            //Group all the file full names into one array
            object[] o;

            o = new object[] { this, EventArgs.Empty };
            // The same two-element argument array o also serves UpdateUI and GetFiles below, since
            // both take (sender, EventArgs).
            BeginInvoke(new EventHandler(SetInitialStatus), o);

            //Load up our list with filenames
            //Put filenames(Path included) in an ArrayList
            foreach (string s in jpgs)
            {
                imageFullNames.Add(s);
                Application.DoEvents();
            }
            foreach (string s1 in jpegs)
            {
                imageFullNames.Add(s1);
                Application.DoEvents();
            }
            foreach (string s2 in bmps)
            {
                imageFullNames.Add(s2);
                Application.DoEvents();
            }
            foreach (string s3 in pngs)
            {
                imageFullNames.Add(s3);
                Application.DoEvents();
            }
            foreach (string s4 in gifs)
            {
                imageFullNames.Add(s4);
                Application.DoEvents();
            }
            //Alpha sort 
            imageFullNames.Sort();
            //Image count for current directory
            ImageCount = imageFullNames.Count;

            //Abort if nothing there
            if (ImageCount <= 0) 
            {
                // With zero files, StopThumbs is still 49, which is not below -1, so UpdateUI
                // leaves Load More disabled.
                BeginInvoke(new EventHandler(UpdateUI), o);
                return;
            }
            else
            {

                //call to method separate from the main thread for thumbnails
                MethodInvoker mi = new MethodInvoker(GetThumbnails);
                // Both paths only read imageFullNames, which is not changed again after the sort.
                mi.BeginInvoke(null , null);

                //ListView has to be updated from the main thread or exceptions occur
                BeginInvoke(new EventHandler(GetFiles), o);
            }
        }
        #endregion

        #region UI - initial display
        /// <summary>
        /// Runs on the form's thread; it clears the thumbnail counter and shows the image count
        /// found so far.
        /// </summary>
        private void SetInitialStatus(object sender, EventArgs e)
        {
            //status for user
            lblStatus.Text = "Creating Images....";
            lblThumbCount.Text = "";
            lblImageCount.Text = imageText + ImageCount;
        }
        #endregion

        #region listview file names
        /// <summary>
        /// Runs on the form's thread. Each file name becomes an item whose image index is its
        /// position in the sorted list, so item 5 shows thumbnail 5 once that thumbnail has been
        /// added.
        /// </summary>
        private void GetFiles(object sender, EventArgs e)
        {
            int index = 0;
            try 
            {
                object[] o;
                //Get the filenames only without Path 
                foreach (string s in imageFullNames)
                {
                    //This loads the listview with file names first
                    listView.Items.Add (Path.GetFileName(s), index);
                    index++;
                    //fill-in the ListView items with our file names
                    Application.DoEvents();

                    // True only once, after the fourth item, so the view repaints early with a few
                    // items showing.
                    if (index ==4)
                    {
                        o = new object[] { this, EventArgs.Empty };
                        BeginInvoke(new EventHandler(UpdateLV), o);
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                Error.UnauthorizedAccess(uae);
            }
            catch (DirectoryNotFoundException dnf)
            {
                Error.DirectoryNotFound(dnf);
            }
            catch (IOException ioe)
            {
                Error.IOexception(ioe);
            }
            catch (Exception ex)
            {
                Error.Generic(ex);
            }
        }
        #endregion

        #region listview thumbnails
        /// <summary>
        /// Runs on a thread-pool thread and decodes files ImagesListIndex through StopThumbs. For
        /// example, with 30 files, StopThumbs drops from 49 to 29 and indices 0 to 29 are decoded.
        /// With 120 files, indices 0 to 49 are decoded and Load More is offered for the rest.
        /// </summary>
        private void GetThumbnails()
        {
            //updates all but ListView
            //invokes a method asynchronously on the main thread 
            //rather than blocks the thread that called Invoke.

            object[] o;

            o = new object[] { this, EventArgs.Empty };

            //The UI only gets so many entries at a time
            //Never go past the last image
            if (ImageCount - 1 <= StopThumbs) StopThumbs = ImageCount -1;

            string x = "";
            try
            {
                // The loop advances ImagesListIndex itself, so a later pass with a higher
                // StopThumbs continues from the next file.
                while ( ImagesListIndex <= StopThumbs)
                {
                    x = imageFullNames[ImagesListIndex].ToString();
                    Image im1;
                    try
                    {
                        im1 = Image.FromFile(x);
                    }
                    catch (Exception)
                    {
                        // A picture that can't be read gets a blank thumbnail, so it keeps its
                        // place and the pictures after it still load.
                        im1 = new Bitmap(80, 80);
                    }
                    // The callback is required by the call; the zero pointer passes no callback
                    // data.
                    Image im2 = im1.GetThumbnailImage(80, 80, tnCallBack, (IntPtr)0); 
                    // Added on the form's thread, which paints from the list.
                    BeginInvoke(new AddThumbnail(imagesList.Images.Add), new object[] {im2});
                    // im1 is disposed once the thumbnail has been added; imagesList keeps im2.
                    im1.Dispose();
                    // ThumbCount drives the counter label and the refresh every fourth thumbnail
                    // below.
                    ThumbCount += 1;
                    ImagesListIndex += 1;
                    //update UI - everything but ListView
                    Application.DoEvents();

                    //Thumbnail count
                    lblThumbCount.BeginInvoke(new EventHandler(UpdatelblThumb), o);

                    //Refresh the listview every few thumbnails
                    if (ThumbCount % 4 == 0)
                    {
                        listView.BeginInvoke(new EventHandler(UpdateLV), o);
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                o = new object[] {uae};
                BeginInvoke(new AccessDenied(NoAccess), o);
            }
            catch (OutOfMemoryException oe)
            {
                o = new object[] {oe};
                BeginInvoke(new MemoryError(MemoryGone), o);
            } 
            catch (IndexOutOfRangeException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                // Posted whether the pass finished or failed, so the cursor, tree and Load More
                // button are always restored.
                BeginInvoke(new EventHandler(UpdateUI), new object[] { this, EventArgs.Empty });
            }
        }

        /// <summary>
        /// Invalidates the whole client area, child controls included, so items get repainted with
        /// any thumbnails added since the last paint.
        /// </summary>
        private void UpdateLV(object o , EventArgs p)
        {
            listView.Invalidate(listView.ClientRectangle, true);

        }

        private void UpdatelblThumb(object o , EventArgs p)
        {
            lblThumbCount.Text = ThumbCount.ToString();
        }

        /// <summary>
        /// Final step of a pass on the form's thread. For example, with 120 files after the first
        /// batch, 49 &lt; 119 enables Load More. After Load More, 119 &lt; 119 is false and the
        /// button is disabled.
        /// </summary>
        private void UpdateUI(object o, EventArgs e)
        {
            //offer to load the rest if thumbnails are still missing
            if (StopThumbs < ImageCount - 1)
            {
                btnLoadMore.Enabled = true;
            }
            else
            {
                btnLoadMore.Enabled = false;
            }

            Cursor = Cursors.Default;

            lblStatus.Text = "Finished!";
            lblImageCount.Text = imageText + ImageCount;
            lblThumbCount.Text = ThumbCount.ToString();
            //reenable tree
            treeFolderView.Enabled = true;

            listView.Invalidate();
        }
        #endregion

        #region treeview
        private void treeFolderView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //01202005
            //don't fire event if the user selects the same node
            if (e.Action == TreeViewAction.Unknown) return;

            // Only selections from the mouse or keyboard reach this call.
            ResetTreeviewAfterSelect();
        }

        /// <summary>
        /// Adds a child node for every subfolder of topFolderPath and recurses into each one, so
        /// the whole tree under MyDrawings is read up front. An unreadable folder is reported and
        /// the folders beside it still load.
        /// </summary>
        private void LoadTreeView(string topFolderPath, TreeNode parentNode)
        {
            //01202005 - set flag up on Explorer reset to fix recursive hidden directory inserts
            if (!parentCleared)parentNode.Nodes.Clear();
            // Nested calls on the newly created nodes see this flag and skip the clear; those
            // nodes have no children yet anyway.
            parentCleared = true;
            string[] myArray;

            try
            {
                // Listed inside the try, so a missing or unreadable folder is reported here and
                // its sibling folders still load.
                myArray = Directory.GetDirectories(topFolderPath);
                //create a new node for each directory
                if ( myArray.Length != 0 )
                {
                    TreeNode newTreeNode;
                    foreach ( string dr in myArray )
                    {
                        newTreeNode = new TreeNode(dr);
                        newTreeNode.Text = new DirectoryInfo(dr).Name;
                        parentNode.Nodes.Add(newTreeNode);
                        // Recursion goes as deep as the folder tree itself.
                        LoadTreeView(dr, newTreeNode );
                    }
                }
                //end flag
                parentCleared = false;
            }
            catch (UnauthorizedAccessException uae)
            {
                Error.UnauthorizedAccess(uae);
            }
            catch (IOException ioe)
            {
                Error.IOexception(ioe);
            }
        }
        #endregion

        #region scary error handling
        /// <summary>
        /// Delegate types that let the loader threads pass each exception type to the matching
        /// handler on the form's thread through BeginInvoke.
        /// </summary>
        private delegate void AccessDenied(UnauthorizedAccessException e);
        private void GenericError(Exception e)
        {
            Error.Generic(e);
        }

        private delegate void DirError (Exception e);
        private void NoAccess(UnauthorizedAccessException e)
        {
            Error.UnauthorizedAccess(e);
        }

        private delegate void InputOutput(IOException ie);
        private void IOexception (IOException ie)
        {
            Error.IOexception(ie);
        }

        private delegate void  DirNotFoundError(DirectoryNotFoundException e);
        private void NoDirectory (DirectoryNotFoundException e)
        {
            Error.DirectoryNotFound(e);
        }

        private delegate void MemoryError(System.OutOfMemoryException e);
        /// <summary>
        /// Lets a loader thread append a thumbnail to imagesList through BeginInvoke on the form's
        /// thread.
        /// </summary>
        private delegate void AddThumbnail(Image img);
        /// <summary>
        /// Each handler below just forwards the exception to the matching Error method.
        /// </summary>
        private void MemoryGone (System.OutOfMemoryException e)
        {
            Error.OutOfMemory(e);
        }
        #endregion

        #region button events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog reports OK after selections has been
        /// filled.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            LoadImageArray();
            this.Close();
        }

        /// <summary>
        /// Builds full paths from FolderName and each checked item's text. Items hold only file
        /// names, so the paths point into the folder that is current at click time.
        /// </summary>
        private void LoadImageArray()
        {
            ListView.CheckedListViewItemCollection c = listView.CheckedItems;
            foreach (ListViewItem i in c)
            {
                //Create an index from the filenames for loading
                selections.Add(Path.Combine(FolderName , i.Text.ToString()));
            }
        }

        /// <summary>
        /// Raises StopThumbs to the last index and starts another pass, which resumes at
        /// ImagesListIndex. For example, with 120 files it decodes 50 through 119.
        /// </summary>
        private void btnLoadMore_Click(object sender, EventArgs e)
        {
            //load whatever is left
            StopThumbs = ImageCount - 1;
            MethodInvoker mi = new MethodInvoker(GetThumbnails);
            mi.BeginInvoke(null , null);
            btnLoadMore.Enabled = false;
        }
        #endregion

        #region help methods
        /// <summary>
        /// The HelpRequested handlers pass the sender's Tag text to a method of the parent window
        /// and mark the event handled so it stops there. The tree uses handler 1, Cancel and Load
        /// More use 2, Open uses 3 and the list view uses 4.
        /// </summary>
        private void HelpRequest1(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Control c = (Control) sender;
            mom.PeedyHelp1((string)c.Tag);
            hlpevent.Handled = true;
        }

        private void HelpRequest2(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Control c = (Control) sender;
            mom.PeedyHelp2((string)c.Tag);
            hlpevent.Handled = true;
        }

        private void HelpRequest3(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Control c = (Control) sender;
            mom.PeedyHelp3((string)c.Tag);
            hlpevent.Handled = true;
        }

        private void HelpRequest4(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Control c = (Control) sender;
            mom.PeedyHelp4((string)c.Tag);
            hlpevent.Handled = true;
        }
        #endregion
    }
}
