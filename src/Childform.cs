/*
 * Holds one image document in an MDI child window: it loads a file or builds a blank bitmap, lets
 * the user draw lines, curves, arcs, shapes, text and pasted copies on it with the mouse, and
 * keeps its undo history as files in a temp folder of its own. A drag runs through
 * ChildForm_MouseDown, ChildForm_MouseMove and ChildForm_MouseUp: the first two record points and
 * repaint at once, and OnPaint draws the newBmp snapshot with a fast preview from WhatToDraw over
 * it. The release calls WhatToDraw again on a Graphics of curImage, so the chosen Draw method
 * paints the shape into the image itself. Finished steps are written by SaveTempImage to the next
 * temp file, which becomes the source of curImage and the newest entry of tempArray, and Undo and
 * Redo move curImageFileName along that list. The pen, brushes, path and Graphics are shared
 * fields made lazily by the Get methods and released by the Dispose helpers, while the parent form
 * supplies the palette, paste state, menus and the temp folder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PainterBeta;

namespace PainterBeta
{
	/// <summary>
	/// Summary description for ChildForm.
	/// </summary>
	public partial class ChildForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caps the undo history held in tempArray; AddToTempArray trims from index 1 once the list
		/// reaches this many entries, so the opened file at index 0 stays.
		/// </summary>
		private const int MaxTemps = 16;
		/// <summary>
		/// Palette button this canvas uses; ChildForm_Activated takes the parent's selectedRadio on
		/// the first activation and hands this button back to ResetColorPalette on every
		/// activation, so each canvas keeps its own colour choice.
		/// </summary>
		public System.Windows.Forms.RadioButton selectedColorRadio;

		/// <summary>
		/// Set by CanvasUserImage when loading the file throws, instead of letting the constructor
		/// fail.
		/// </summary>
		public bool isCorruptFile;
		public bool isDrawText;

		/// <summary>
		/// True from a press that starts placing a copied image (parent in paste mode and DrawType
		/// DrawCopy) until ChildForm_MouseUp has drawn it.
		/// </summary>
		public bool isPaste;
		/// <summary>
		/// Counts copies cut from this canvas so each copy file gets its own name, such as
		/// catpaste1.bmp and then catpaste2.bmp for an image named cat.png.
		/// </summary>
		private int pasteCount;
		public bool isCrop;
		/// <summary>
		/// Set before a click that should pick a colour; ChildForm_MouseDown parks the drawing flag
		/// while it is set, and SetColorMatch clears it.
		/// </summary>
		public bool isColorMatch;

		/// <summary>
		/// Holds the drawing flag while a colour match click is handled; SetColorMatch copies it
		/// back.
		/// </summary>
		public bool tempDrawing;     
		private bool isCustomBrush;

		/// <summary>
		/// WhatToDraw switches on the member name as a string, so renaming a member sends that tool
		/// to the default branch, which ends drawing. Nothing is the idle state.
		/// </summary>
		public enum DrawStuff : int
		{
			Freehand = 1,      //1
			Line,              //2 
			Curve,             //3
			Arc,               //4
			ArtLine,           //5
			DrawText,          //6
			DrawCopy,          //7
			ClosedCurveOut,    //8
			ClosedCurveFill,   //9
			RectangleOut,      //10
			RectangleFill,     //11
			EllipseOut,        //12
			EllipseFill,       //13
			PolygonOut,        //14
			PolygonFill,       //15
			Nothing            //16
		}

		/// <summary>
		/// Screen size read from the parent in SetUp; SetCanvasImageSize keeps the window no larger
		/// than this.
		/// </summary>
		private int monitorWidth;
		private int monitorHeight;
		private RectangleF arcRect;  //rectangle in which to draw arc
		private RectangleF rectUpL;  //rectangle to start and/or end of arc
		private RectangleF rectUpR;  //rectangle to start and/or end of arc
		private RectangleF rectLowR; //rectangle to start and/or end of arc
		private RectangleF rectLowL; //rectangle to start and/or end of arc
		private Point arcCenter;    //center of arc rectangle	    

		//used for the angles of the sides of the triangles 
		private double startAngle=0;      //start of arc
		private double sweepAngle=0;      //arc sweep
		private double startTangent=0;    //tangent of start angle
		private double sweepTangent=0;    //tangent of sweep angle

		/// <summary>
		/// Corner of the right triangle at the arc start's X and the centre's Y, so its two legs
		/// are the X and Y distances from arcCenter.
		/// </summary>
		Point startTriangleXYpoint;
		Point sweepTriangleXYpoint;
		float startTriangleSideY;
		float startTriangleSideX;
		/// <summary>
		/// Point of the press that began the arc; its direction from arcCenter sets startAngle.
		/// </summary>
		PointF arcStart;
		/// <summary>
		/// Pointer position after pointSpace moves; its direction from the start tells DrawArc
		/// which way the drag turns.
		/// </summary>
		PointF arcCheck;

		float sweepTriangleSideX;
		float sweepTriangleSideY;

		/// <summary>
		/// Number in the name of the newest temp file; SaveTempImage writes temp(tempCount + 1).
		/// RemoveFromTempArray lowers it by one per deleted file, so names dropped after an Undo
		/// are written again, while the trimming in AddToTempArray leaves it as it is.
		/// </summary>
		private int tempCount;

		public DrawStuff DrawType;

		/// <summary>
		/// Path built up during a freehand, string art or curve drag; GetGraphicsPath creates it
		/// lazily and it lives across paints until the final draw disposes it, so every preview
		/// redraws the whole stroke.
		/// </summary>
		private GraphicsPath thePath = null;
		private Pen outLinePen = null;
		/// <summary>
		/// Pen shared by the Draw methods; GetPen1 builds it only when null, so Pen1Dispose must
		/// run before a new tool or colour can take effect.
		/// </summary>
		public Pen pen1 = null;
		public float penWidthf;

		public Color color1;     

		/// <summary>
		/// Graphics on curImage used for the final draw; GetGraphicsCurImage reuses it while it is
		/// not null and GraphicsDispose ends it. The preview in OnPaint uses the paint Graphics
		/// instead.
		/// </summary>
		public Graphics g = null;     
		public SolidBrush sbrush1 = null;
		private HatchBrush hbrush = null;
		private LinearGradientBrush lgbrush = null;

		public Rectangle rect;
		/// <summary>
		/// True between a press on the image with a tool or a paste and the release; OnPaint shows
		/// the preview only while it is set, and each Draw method uses it to choose between the
		/// fast preview and the final, saved drawing.
		/// </summary>
		public bool mouseDown;
		/// <summary>
		/// A drawing tool is chosen; without it a press starts nothing except a paste.
		/// </summary>
		public bool drawing;
		/// <summary>
		/// A polygon is in progress over several clicks. WhatToDraw sets it for both polygon tools;
		/// CheckPolygon saves the polygon as one undo step and clears it, and Undo hands over to
		/// PolygonUndo while it is set.
		/// </summary>
		public bool drawPolygon;
		/// <summary>
		/// Asks the next final DrawPolygons call to throw away the polygon in progress instead of
		/// drawing it.
		/// </summary>
		public bool polygonUndo;
		public bool deletePolygonPoints;
		/// <summary>
		/// Tool options of this canvas: its radio buttons pick DrawType, and it builds the pens,
		/// brushes and font the Draw methods use.
		/// </summary>
		public Drawing draw;
		/// <summary>
		/// Parent window: palette, paste state and copy file, menu and undo/redo buttons, status
		/// bar and the temp folder all come from it.
		/// </summary>
		private ParentForm mom;
		private SaveDelete sd;
		private MenuHandler mh;
		private Message msg;
		private AssistKid ak;

		public static ChildForm childWindow;
		/// <summary>
		/// The loaded image was flagged by CheckPixelFormat and not converted; such an image is
		/// shown with menus disabled and is not put in tempArray.
		/// </summary>
		public bool isWrongFormat;
		/// <summary>
		/// Canvas made from a size and colour rather than a file; ChildForm_Load builds newBmp for
		/// it.
		/// </summary>
		public bool isBlankForm;

		/// <summary>
		/// Size handed to the save routines. ResizeImage changes it and canvas without touching the
		/// pixels of curImage.
		/// </summary>
		private int imgWidth;
		private int imgHeight;
		/// <summary>
		/// Size of the image as last loaded; CancelResizeImage goes back to it.
		/// </summary>
		private int origImgWidth;
		private int origImgHeight;

		private int clientX;
		private int clientY;
		private int clientWidth;
		private int clientHeight;
		/// <summary>
		/// Size of a blank canvas as asked for; setBmp builds newBmp from it.
		/// </summary>
		private int userWidth;
		private int userHeight;
		private Color bgColor; 

		/// <summary>
		/// Holds a blank canvas's bitmap until SetCurImageFromNewBmp replaces it with a file.
		/// During a drag it is a snapshot of the current file, scaled to canvas, that OnPaint draws
		/// under each preview so the previous preview disappears.
		/// </summary>
		private Bitmap newBmp;
		/// <summary>
		/// Last area cut by CreateCroppedImage; released at the start of the next cut.
		/// </summary>
		private Bitmap cropBmp;

		/// <summary>
		/// Area of the image in image coordinates, X and Y normally zero. OnPaint scales curImage
		/// into it and presses are tested against it, so its size is what the user sees and can
		/// draw on.
		/// </summary>
		private Rectangle canvas;
		private Rectangle invalRect;

		/// <summary>
		/// Image being edited, normally loaded from curImageFileName. Final drawing goes straight
		/// into it, and SaveTempImage writes it out as the next undo step.
		/// </summary>
		private Image curImage;
		/// <summary>
		/// File the canvas was opened from; closing saves to or deletes this file, and
		/// EraseAllChanges and RemoveTempArray return to it.
		/// </summary>
		private string originalCurImageFileName;
		/// <summary>
		/// File curImage came from: the opened file, then the temp file of the current undo step.
		/// Undo, Redo and the polygon code find their place in tempArray by this name.
		/// </summary>
		private string curImageFileName;

		private int docId;
		private bool isDirty;

		/// <summary>
		/// Last pointer position in image coordinates, set by SetMouseToCanvas.
		/// </summary>
		private Point mousePoint;
		private int mouseX;
		private int mouseY;

		/// <summary>
		/// Where the current shape starts. Freehand and curve drags move it along with the pointer;
		/// Point.Empty marks a press outside the image, so the release draws nothing.
		/// </summary>
		private Point startPoint;
		/// <summary>
		/// Latest pointer position inside the image during a drag; the shape's other end.
		/// </summary>
		private Point tempPoint;

		private bool canvasContains;

		/// <summary>
		/// This canvas's own temp folder, ending in a separator so file names can be appended.
		/// </summary>
		private string tempPath;
		private string tempFilePath;

		/// <summary>
		/// Undo history as file paths: index 0 is the opened file, each later entry is a saved temp
		/// image, and CurIndex points at the one shown.
		/// </summary>
		private ArrayList tempArray;
		/// <summary>
		/// Points kept from a curve drag, the press plus one per pointSpace moves; DrawCurve and
		/// DrawClosedCurve draw a spline through them.
		/// </summary>
		private ArrayList curvePoints;
		/// <summary>
		/// Every corner array DrawPolygons draws, preview or final; more than three entries enables
		/// Undo.
		/// </summary>
		ArrayList polygonPoints; 
		/// <summary>
		/// Corners of the polygon in progress; during a press the last one follows the pointer.
		/// </summary>
		ArrayList polyDrawPoints;

		/// <summary>
		/// Moves since the arc press, used to take arcCheck at the pointSpace-th move.
		/// </summary>
		private int arcPointCount;
		/// <summary>
		/// Moves since the last kept curve point; ChildForm_MouseMove sets it back to 0 when it
		/// reaches pointSpace.
		/// </summary>
		private int pointCount;
		private int pointSpace;

		private int curIndex;
		/// <summary>
		/// Set by Undo; the next new step first deletes the files after the current one, so Redo
		/// can't bring them back.
		/// </summary>
		private bool isUndo;

		public bool undoEnabled;
		public bool redoEnabled;

		private string errorMessage;
		private string textMessage;

		#region Properties

		public Bitmap NewBmp
		{
			get
			{
				return this.newBmp;
			}
			set
			{
				this.newBmp = value;
			}
		}

		/// <summary>
		/// The setter only stores the reference; releasing the image it replaces is up to the
		/// caller, as CurImageDispose does before each load.
		/// </summary>
		public Image CurImage
		{
			get
			{
				return this.curImage;
			}
			set
			{
				this.curImage = value;
			}
		}

		public string OriginalCurImageFileName
		{
			get
			{
				return this.originalCurImageFileName;
			}
			set
			{
				originalCurImageFileName = value;
			}
		}

		public string CurImageFileName
		{
			get
			{
				return this.curImageFileName;
			}
			set
			{
				this.curImageFileName = value;
			}
		}

		public Rectangle Canvas
		{
			get
			{
				return canvas;
			}
			set
			{
				canvas = value;
			}
		}

		public int DocId
		{
			get
			{
				return this.docId;
			}
			set
			{
				this.docId = value;
			}
		}

		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			set
			{
				this.isDirty = value;
			}
		}

		public string TextMessage
		{
			get
			{
				return this.textMessage;
			}
			set
			{
				this.textMessage = value;
			}
		}

		public int ImgWidth
		{
			get
			{
				return this.imgWidth;
			}

			set
			{
				this.imgWidth = value;
			}
		}

		public int ImgHeight
		{
			get
			{
				return this.imgHeight;
			}

			set
			{
				this.imgHeight = value;
			}
		}

		/// <summary>
		/// These write a field of the canvas struct in place, which works because canvas is a field
		/// and not a property.
		/// </summary>
		public int CanvasX
		{  
			get 
			{
				return canvas.X;
			}
			set 
			{ 
				canvas.X = value;
			}
		}

		public int CanvasY
		{  
			get 
			{
				return canvas.Y;
			}
			set 
			{ 
				canvas.Y = value;
			}
		}

		public int CanvasWidth
		{  
			get 
			{
				return canvas.Width;
			}
			set 
			{ 
				canvas.Width = value;
			}
		}

		public int CanvasHeight
		{  
			get 
			{
				return canvas.Height;
			}
			set 
			{ 
				canvas.Height = value;
			}
		}

		public Color BgColor
		{
			get
			{
				return bgColor;
			}

			set
			{
				bgColor = value;
			}
		}

		//forecolor
		public Color Color1
		{
			get
			{
				return color1;
			}
			set
			{
				//this allows us to take the value in the color without reference to the Enitity
				color1 = System.Drawing.Color.FromArgb(value.ToArgb());
			}
		}

		public Point MousePoint
		{
			set
			{
				mousePoint = value;
			}
			get
			{
				return mousePoint;
			}
		}

		public int MouseX
		{
			get
			{
				return mouseX;
			}
			set
			{
				mouseX = value;
			}
		}

		public int MouseY
		{
			get
			{
				return mouseY;
			}
			set
			{
				mouseY = value;
			}
		}

		public string TempPath
		{
			get
			{
				return this.tempPath;
			}
			set
			{
				this.tempPath = value;
			}
		}

		public int ClientX
		{
			get
			{
				return clientX;
			}
			set
			{
				clientX = value;
			}
		}

		public int ClientY
		{
			get
			{
				return clientY;
			}
			set
			{
				clientY = value;
			}
		}

		public int ClientWidth
		{
			get
			{
				return clientWidth;
			}
			set
			{
				clientWidth = value;
			}
		}

		public int ClientHeight
		{
			get
			{
				return clientHeight;
			}
			set
			{
				clientHeight = value;
			}
		}


		public int CurIndex
		{
			get
			{
				return curIndex;
			}
			set
			{
				curIndex = value;
			}
		}

		/// <summary>
		/// The setter also tells draw, so both agree on custom brushes; it needs draw, which SetUp
		/// creates.
		/// </summary>
		public bool IsCustomBrush
		{
			get
			{
				return isCustomBrush;
			}
			set
			{
				isCustomBrush = value;
				draw.UseAdvancedBrush = isCustomBrush;
			}
		}

		

		#endregion

		private System.ComponentModel.Container components=null;

        /// <summary>
        /// Blank canvas. mom must be set before SetUp, which reads the parent's palette and monitor
        /// size. NewCanvasBmp only stores size and colour; the bitmap itself is built in
        /// ChildForm_Load.
        /// </summary>
        public ChildForm(int width, int height, Color uColor, ParentForm parent)
        {

            this.InitializeComponent();
            this.MdiParent = parent;
            mom = parent;
            SetUp();
            isBlankForm = true;
            curImageFileName = "unsaved";
            userWidth = width;
            userHeight = height;
            this.NewCanvasBmp(userWidth, userHeight, uColor);
        }

        /// <summary>
        /// Canvas for an existing file. A file that can't be loaded leaves isCorruptFile set rather
        /// than throwing out of the constructor.
        /// </summary>
        public ChildForm(string fileName, ParentForm parent)
        {
            this.InitializeComponent();
            MdiParent = parent;
            mom = parent;
            SetUp();
            this.isBlankForm = false;
            this.newBmp = null;
            this.CurImageFileName = fileName;
            this.CanvasUserImage(fileName);
        }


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

		/// <summary>
		/// AutoScroll works together with the AutoScrollMinSize that ResetAutoScroll sets, and each
		/// form event is wired to its handler here.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChildForm));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(408, 406);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ChildForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Canvas";
			this.Resize += new System.EventHandler(this.ChildForm_Resize);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildForm_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ChildForm_Closing);
			this.Load += new System.EventHandler(this.ChildForm_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChildForm_MouseUp);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ChildForm_Layout);
			this.Closed += new System.EventHandler(this.ChildForm_Closed);
			this.Activated += new System.EventHandler(this.ChildForm_Activated);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChildForm_MouseMove);
			this.MouseEnter += new System.EventHandler(this.ChildForm_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.ChildForm_MouseLeave);
			this.Deactivate += new System.EventHandler(this.ChildForm_Deactivate);

		}
        #region My Functions
		/// <summary>
		/// Scroll bars appear whenever the client area is smaller than the canvas, for example a
		/// 1600 by 1200 canvas in an 800 by 600 window.
		/// </summary>
		private void ResetAutoScroll()
		{
			this.AutoScrollMinSize = new Size(canvas.Width, canvas.Height) ;
		}

		/// <summary>
		/// Runs in both constructors, after mom is set. ParentForm raises documentCount only
		/// after the constructor returns, so this canvas is number documentCount + 1, the number
		/// its title and its temp folder carry. The pen starts in the palette's selected colour;
		/// Activated sets it again from the palette.
		/// </summary>
		private void SetUp()
		{
			msg = new Message();
			mh = new MenuHandler();
			ak = new AssistKid();
			// With no palette selection color1 stays empty, which GetOutLinePen treats as black.
			if(mom.selectedRadio != null)
			{
				this.Color1 = mom.selectedRadio.BackColor;
			}
			draw = new Drawing(this.Color1);
			DrawType = DrawStuff.Nothing;

			tempArray = new ArrayList();
			curvePoints = new ArrayList();
			polygonPoints = new ArrayList();
			polyDrawPoints = new ArrayList();
			tempCount = 0;
			curIndex = 0;
			pointCount = 0;
			// Curves keep every fourth pointer move.
			pointSpace = 4;

			monitorWidth = mom.monitorSize.Width;
			monitorHeight = mom.monitorSize.Height;

			this.DocId = PainterBeta.ParentForm.documentCount + 1;
			CreateTemp(PainterBeta.ParentForm.tempFolderPath);
			SetStyles();
		}

		/// <summary>
		/// A DocId of 3 gives the parent's temp folder path plus Temp3 and a separator, so
		/// tempFolderPath must end with a separator. If the folder can't be made the user is told,
		/// but the canvas still opens.
		/// </summary>
		private void CreateTemp(string temp)
		{
			// The platform's separator, as libgdiplus takes the name as it is under Mono.
			TempPath = temp + "Temp" + this.DocId + System.IO.Path.DirectorySeparatorChar;
			if(!ak.CreateTemp(TempPath))
			{
				msg.Setup("You must change file permissions for this program to be able to function. See your Administrator. ",false);
				msg.ShowDialog();
			}
		}

		/// <summary>
		/// Cuts cropRect out of curImage. For a crop the piece is handed to the parent to save as a
		/// new image; in paste mode it is saved as the copy file and the canvas switches to
		/// DrawCopy so the next press places it. cropRect must lie within the image for Clone to
		/// succeed.
		/// </summary>
		private void CreateCroppedImage(Rectangle cropRect)
		{
			if(cropBmp != null)
			{
				cropBmp.Dispose();
				cropBmp = null;
			}
			
			string ext;
			string name;
			string fileName = originalCurImageFileName;
			System.IO.FileInfo fi = new System.IO.FileInfo(fileName);

			// The piece is cloned from a new Bitmap copy of curImage, in the pixel format of
			// curImage.
			Bitmap bmp = new Bitmap(curImage);
			cropBmp = bmp.Clone(cropRect, this.curImage.PixelFormat);

			if( isCrop == true && mom.isPaste == false)
			{
				// The extension is swapped for crop.bmp, so an opened file cat.png gives
				// catcrop.bmp in the same folder.
				fileName = fileName.Remove((fileName.Length - fi.Extension.Length), fi.Extension.Length);
				fileName += "crop.bmp";
                mom.SaveAsType(fileName, cropBmp, cropRect.Width, cropRect.Height);
				//reset cursor to default
				this.Cursor = Cursors.Default;
				isCrop = false;
				drawing = false;
				// DrawRectangle has already undone the selection outline, so this deletes the
				// outline's temp file along with the rest of the redo tail.
				RemoveFromTempArray();
				bmp.Dispose();
			}
			else if(mom.isPaste == true)
			{
				pasteCount++;
				ext = System.IO.Path.GetDirectoryName(fileName);
				ext = ".bmp";  
				//compressed jpeg did not save
				name = System.IO.Path.GetFileNameWithoutExtension(fileName);
				// Only the base name is used, so an opened cat.png with pasteCount 2 gives
				// catpaste2.bmp, and ext is passed on to SaveCopyForPaste.
				fileName = name + @"paste" + pasteCount.ToString() + ext;
				//set cursor
				if( this.mom.SaveCopyForPaste(ext, fileName, cropBmp, cropRect.Width, cropRect.Height) )
				{
					// Cursor read from the DRAGCOPY.CUR resource stored with this type.
					this.Cursor = new Cursor(this.GetType(), "DRAGCOPY.CUR");
					this.DrawType = DrawStuff.DrawCopy;
				}
				else
				{
					this.Cursor = Cursors.Default;
				}

				isCrop = false;
				drawing = false;
				RemoveFromTempArray();
				bmp.Dispose();
				cropBmp.Dispose();
			}
			// Either way the shape settings in draw go back to their defaults.
			draw.ResetShapesLinesDefault();
		}

		/// <summary>
		/// curImage is released first because Image.FromFile keeps its file open, and curImage is
		/// normally loaded from a temp file in this folder.
		/// </summary>
		public void DeleteTemp()
		{
			//dispose of current image handles holding up the deleted files
			this.CurImageDispose();
			//move file to trash else just erase
			ak.DeleteTemp(this.TempPath);
		}

		/// <summary>
		/// Makes the size of curImage the canvas size and the base that CancelResizeImage returns
		/// to; canvas X and Y are left as they are.
		/// </summary>
		private void TransformCanvas()
		{
			canvas.Width = curImage.Width;
			canvas.Height = curImage.Height;
			this.ImgWidth = curImage.Width;
			this.ImgHeight = curImage.Height;
			this.origImgWidth = curImage.Width;
			this.origImgHeight = curImage.Height;
			this.ResetAutoScroll();
		}

		
		private void SetStyles()
		{
			//Sets the control to implement double buffering by
			//enabling the AllPaintingInWmPaint, UserPaint, and DoubleBuffer styles.
			// for double buffering
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// True only when the user answers OK to converting the image.
		/// </summary>
		public bool TellUserWrongFormat()
		{
			bool opened = false;
			errorMessage = "This image is in a compressed format which will not allow changes to be made. Do you want to open it in a format that will allow changes? This will not affect your original image, but create a new image.";
			msg.Setup(errorMessage, true);
			if( DialogResult.OK == msg.ShowDialog() )
			{
				opened = true;
			}

			return opened;
		}

		/// <summary>
		/// Loads fileName into curImage, offers to convert a flagged pixel format, sizes the window
		/// and then takes one of two paths: a usable image goes to SetGoodFormat and starts the
		/// undo history, a flagged one goes to SetBadFormat. Image.FromFile throws
		/// OutOfMemoryException for a file that is not an image; that case and any other failure
		/// set isCorruptFile.
		/// </summary>
		private void CanvasUserImage(string fileName)
		{
			try
			{
				CurImageFileName = fileName;
				CurImage = Image.FromFile(CurImageFileName);
				if( this.mh.CheckPixelFormat(CurImage) )
				{
					isWrongFormat = true;
					if ( TellUserWrongFormat() )
					{
						this.ConvertWrongFormat();
					}
				}

				// Sizing comes before either format path because both draw the image into canvas.
				SetCanvasImageSize();
				
				if(this.isWrongFormat)
				{
					this.SetBadFormat();
				}
				else
				{
					this.SetGoodFormat();
				}

				Invalidate();
			}
			catch(System.OutOfMemoryException ex)
			{
				errorMessage = "The file must be a proper image format for this program to work with it.";
				Error.OutOfMemory(errorMessage, ex);
				this.isCorruptFile = true;
			}
			catch(System.Exception ex)
			{
				errorMessage = "There is a problem with the image. It cannot be displayed for drawing.";
				Error.Generic(errorMessage, ex);
				this.isCorruptFile = true;
			}

		}

		/// <summary>
		/// Asks mh to write the image as PNG and switches to the file it returns. If the same name
		/// comes back no new file was made, so the old image stays and the flag stays up.
		/// </summary>
		private void ConvertWrongFormat()
		{
		    string oldName = CurImageFileName;
			CurImageFileName = mh.ConvertImageToPng( CurImageFileName, CurImage, curImage.Width, curImage.Height );
			if(oldName == CurImageFileName )
			{
				isWrongFormat = true;
				return;
			}
			//dispose of the bad image and reset with new curImage 
			CurImageDispose();
			CurImage = Image.FromFile(CurImageFileName);
			isWrongFormat = false;
		}


		/// <summary>
		/// Enables the menus, records the opened file as OriginalCurImageFileName and puts it at
		/// index 0 of tempArray as the base of the undo history.
		/// </summary>
		private void SetGoodFormat()
		{
			GetGraphicsCurImage();
            mom.EnableMenuItems();
			//draw background image
			g.DrawImage(CurImage, canvas);
			GraphicsDispose();
			//dirty bit set to false if no current file open
			IsDirty = false;
			//make sure that the wrong format bit is lowered
			isWrongFormat = false;
			OriginalCurImageFileName = CurImageFileName;
			//add to temp array
			tempArray.Insert(0, CurImageFileName);
			CurIndex = 0;
		}

		/// <summary>
		/// Draws the image once on the window surface; later paints come from OnPaint. The file is
		/// not put in tempArray and the menus are disabled.
		/// </summary>
		private void SetBadFormat()
		{
			OriginalCurImageFileName = CurImageFileName;
			mom.DisAbleMenuItems();
			Graphics g = this.CreateGraphics();
			g.DrawImage(CurImage, canvas);
			g.Dispose();
			IsDirty = false;
		}

		/// <summary>
		/// The window shows the image at full size up to the monitor size, and is never narrower
		/// than 125. On a 1920 by 1080 monitor a 3000 by 100 image gives a 1920 by 100 client area
		/// and an 80 by 60 image gives 125 by 60; scroll bars cover the rest.
		/// </summary>
		private void SetCanvasImageSize()
		{
			origImgWidth = CurImage.Width;
			origImgHeight = CurImage.Height;
			ImgWidth = CurImage.Width;
			ImgHeight = CurImage.Height;
			CanvasWidth = ImgWidth;
			CanvasHeight = ImgHeight;
			CanvasX = 0;
			CanvasY = 0;
			// set form size to image size if it is smaller than monitor size
			int width;
			if(this.monitorWidth > this.CanvasWidth)
			{
				width = this.CanvasWidth;
			}
			else
			{
				width = this.monitorWidth;
			}

			int height;
			if(this.monitorHeight > this.CanvasHeight)
			{
				height = CanvasHeight;
			}
			else
			{
				height = monitorHeight;
			}
  
			if( width < 125 )
			{
				width = 125; 
			}
			ClientSize = new System.Drawing.Size(width, height);
			this.ResetAutoScroll();
		} 

		/// <summary>
		/// Stores the blank canvas's size and colour only; FromArgb copies the colour as a plain
		/// ARGB value.
		/// </summary>
		private void NewCanvasBmp(int uwidth, int uheight, Color ucolor)
		{
			ImgWidth = uwidth;
			ImgHeight = uheight;
			BgColor = System.Drawing.Color.FromArgb(ucolor.ToArgb());
			CanvasWidth = uwidth;
			CanvasHeight = uheight;
			CanvasX = 0;
			CanvasY = 0;
		}

		/// <summary>
		/// Builds the blank canvas from the size and colour NewCanvasBmp stored. The bitmap keeps
		/// an alpha channel, so a transparent background stays transparent when
		/// ParentForm.CreateFileFromNewBmp writes it as PNG.
		/// </summary>
		private void setBmp()
		{
			NewBmpDispose();
			NewBmp = new Bitmap(userWidth, userHeight, PixelFormat.Format32bppArgb);
			Graphics gBmp = Graphics.FromImage(NewBmp);
			gBmp.Clear(BgColor);
			gBmp.Dispose();
		}
		
		/// <summary>
		/// After the parent has written newBmp to newBmpFile, loads that file as if it had been
		/// opened, so on the usual path it becomes OriginalCurImageFileName and index 0 of
		/// tempArray, and newBmp is dropped. Load failures are handled inside CanvasUserImage,
		/// which sets isCorruptFile; this catch reports the rest and the result stays false.
		/// </summary>
		public bool SetCurImageFromNewBmp(string newBmpFile)
		{
			bool success=false;
			try
			{
				CanvasUserImage(newBmpFile);
				NewBmp.Dispose();
				NewBmp = null;
				isBlankForm = false;
				isDirty = false;
				success = true;
			}
			catch(System.Exception ex)
			{
				Error.Generic("Having serious computer problems : ", ex);
			}
			return success;
		}


		/// <summary>
		/// The pencil cursor shows only on the active canvas while a tool is chosen; during a crop
		/// the Cross cursor stays.
		/// </summary>
		private void ChildForm_MouseEnter(object sender, System.EventArgs e)
		{
			if(this == mom.ActiveMdiChild && drawing == true && this.isCrop == false)
			{
			this.Cursor = new Cursor(this.GetType(), "PENCIL.CUR");
			}
		}

		private void ChildForm_MouseLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// AutoScrollPosition is zero or negative, so subtracting it turns client coordinates into
		/// image coordinates: scrolled 200 pixels right, AutoScrollPosition.X is -200 and a click
		/// at client X 50 lands on image X 250. The position also goes to the parent's status bar.
		/// </summary>
		private void SetMouseToCanvas(int ex, int ey)
		{
			if(base.AutoScrollPosition.X < 0 || base.AutoScrollPosition.Y < 0)
			{
				MouseX = ex - base.AutoScrollPosition.X ;
				MouseY = ey - base.AutoScrollPosition.Y ;  
			}
			else
			{
				MouseX = ex ;
				MouseY = ey ;
			}
			mousePoint.X = MouseX;
			mousePoint.Y = MouseY;
			mom.momStatusBar = mousePoint.ToString();
		}


		#region Mouse Down Events
		/// <summary>
		/// e.X and e.Y are client coordinates; SetMouseToCanvas turns them into image
		/// coordinates. A press outside the image starts nothing and empties startPoint, so
		/// ChildForm_MouseUp draws nothing. Inside it, a colour match puts drawing aside in
		/// tempDrawing (SetColorMatch gives it back), a pending copy turns into a paste, and a
		/// drawing tool starts: mouseDown goes up and newBmp holds the image behind the preview
		/// that OnPaint draws. Curves keep the press as their first point, an arc starts its
		/// rectangle there, and a polygon either starts anew (drawPolygon false) or gets a new
		/// corner that follows the pointer until release.
		/// </summary>
		private void ChildForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SetMouseToCanvas(e.X, e.Y);
			canvasContains = canvas.Contains(MousePoint);
			if(e.Button == MouseButtons.Left)
			{
				if(!canvasContains)
				{
					// Clears the start so the matching release draws nothing.
					startPoint = Point.Empty;
					return;
				}

				if(isColorMatch)
				{
					tempDrawing = drawing;
					drawing = false;
				}

				// Placing a copy only needs the parent's paste mode, not a drawing tool.
				if(mom.isPaste && DrawType == DrawStuff.DrawCopy)
				{
					isPaste = true;
				}

				startPoint = MousePoint;
				tempPoint = MousePoint;
				// The curve sampling starts over with each press.
				pointCount = 0;

				if(drawing || isPaste)
				{
					if(DrawType == DrawStuff.Curve || DrawType == DrawStuff.ClosedCurveOut || DrawType == DrawStuff.ClosedCurveFill)
					{
						curvePoints.Clear();
						curvePoints.Add(MousePoint);
					}
					else if(DrawType == DrawStuff.Arc)
					{
						arcStart = MousePoint;
						arcCheck = MousePoint;
						arcPointCount = 0;
						arcRect = new RectangleF(MouseX, MouseY, 0, 0);
					}
					else if(DrawType == DrawStuff.PolygonOut || DrawType == DrawStuff.PolygonFill)
					{
						// A new polygon begins only when none is in progress; otherwise this press
						// adds a corner to it.
						if(!drawPolygon)
						{
							polyDrawPoints.Clear();
							polygonPoints.Clear();
						}
						// This corner follows the pointer until release, as DrawPolygons replaces
						// the last entry on each preview.
						polyDrawPoints.Add(MousePoint);
					}

					mouseDown = true;
					// newBmp must exist before the first preview paint, which Update below runs at
					// once.
					RefreshBackground();
					Invalidate();
					Update();
				}
			}
		}

		/// <summary>
		/// Follows the pointer in image coordinates. While the button is down, tempPoint takes
		/// each point inside the image (a crop selection never leaves it), pointCount counts the
		/// moves so the curves keep every pointSpace-th point, the arc's rectangle grows to hold
		/// the path (arcCheck, a few moves in, tells which way it turns), and the preview is
		/// painted at once so each move adds its piece to a freehand or curve path.
		/// </summary>
		private void ChildForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SetMouseToCanvas(e.X, e.Y);
			canvasContains = canvas.Contains(MousePoint);
			if(mouseDown)
			{
				if(canvasContains)
				{
					// Points outside the image are ignored, so the shape stops at its edge.
					tempPoint = MousePoint;
				}
				pointCount++;

				if(DrawType == DrawStuff.Arc)
				{
					arcPointCount++;
					if(arcPointCount == pointSpace)
					{
						// Taken once, a few moves into the drag, far enough from arcStart to show
						// the turning direction.
						arcCheck = tempPoint;
					}
					// The union of zero-sized rectangles is the box around the points so far: a
					// press at (20,20) and a move to (120,80) give (20,20,100,60).
					arcRect = RectangleF.Union(arcRect, new RectangleF(tempPoint.X, tempPoint.Y, 0, 0));
				}

				Invalidate();
				// Update paints now, so the Draw methods see pointCount equal to pointSpace before
				// the reset below and keep that point.
				Update();

				if(pointCount >= pointSpace)
				{
					pointCount = 0;
				}
			}
		}

		private void ChildForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//reset booleans and counter after each line
			mouseDown = false; 
			pointCount = 0;
			//changes to mouse up and down which was the only way it would work with string art
			if( e.Button == MouseButtons.Left  )
			{
				//start to draw - freehand, straight line, curve
				if(drawing  && !startPoint.IsEmpty )
				{
					try
					{
						//for opening old files where the temps array needs initializing
						if(isUndo)
						{
							RemoveFromTempArray();
						}
						// Preview pens and brushes are released so the final drawing builds fresh
						// ones from draw.
						this.ResourcesDispose();
						// newBmp only serves previews; the final drawing goes into curImage.
						this.RestoreBackground();
						// With mouseDown false the Draw method takes its final branch and paints
						// into curImage.
						WhatToDraw(this.GetGraphicsCurImage());
						//which the graphics is finished get rid of it
						this.ResourcesDispose();
					}
					catch(System.NullReferenceException ex)
					{
						errorMessage = "Please try again. ";
						Error.NullReference(errorMessage, ex);
					}
					catch(System.Exception ex)
					{
						errorMessage = "Please try again. ";
						Error.Generic(errorMessage, ex);
					}
				}


				// A paste runs here and not above because paste mode leaves drawing false; the
				// copy lands at the release point.
				if(this.isPaste && this.canvasContains)
				{
					RestoreBackground();
					WhatToDraw(this.GetGraphicsCurImage());
					isPaste = false;
				}

				if(this.isColorMatch && canvasContains)
				{
					// Only a release inside the image reads a pixel.
					SetColorMatch(this.MouseX, this.MouseY);
				}


			}
		}

		#endregion
		
		#region Main WhatToDraw()
		
        /// <summary>
        /// Outside a drag the window shows curImage scaled into canvas and moved by the scroll
        /// position. During a drag it shows newBmp and lays the current preview over it through
        /// WhatToDraw, so previews never touch curImage. Exceptions while painting are dropped so
        /// one bad frame doesn't stop the window.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			try
			{
				if(mouseDown == false && curImage != null)
				{
					e.Graphics.TranslateTransform(base.AutoScrollPosition.X,(float)base.AutoScrollPosition.Y);
					e.Graphics.DrawImage(curImage, canvas);
				}
				// used for a fast refresh of stuff beening drawn on - we do not want to draw the actual image
				if(mouseDown == true)
				{
					Graphics g = e.Graphics;
					if(newBmp != null)
					{
						g.TranslateTransform(base.AutoScrollPosition.X, (float)base.AutoScrollPosition.Y);
						g.DrawImage(newBmp, canvas);
					}
					WhatToDraw(g);
				}
			}
			catch(System.Exception)
			{
			}
        }

		/// <summary>
		/// Builds the drag snapshot from the file on disk, scaled to canvas size; the using block
		/// closes that file again. A blank canvas already has newBmp, so it is kept.
		/// </summary>
		private void RefreshBackground()
		{
			if(newBmp == null)
			{
				using(Image cB = Image.FromFile(CurImageFileName))
				{
					newBmp = new Bitmap(cB, canvas.Width, canvas.Height);
				}
			}
			ResetAutoScroll();
		}

		/// <summary>
		/// Ends a drag: the snapshot is released and canvas goes back to the top left.
		/// </summary>
		private void RestoreBackground()
		{
			this.BackgroundImage = null;
			this.NewBmpDispose();
			canvas.X = 0;
			canvas.Y = 0;
			ResetAutoScroll();
	
		}

		/// <summary>
		/// Reads the pixel at image point (x, y) from the current file, asks the user to confirm it
		/// and, on OK, hands the colour to the parent. The point must lie inside that bitmap, or
		/// GetPixel throws.
		/// </summary>
		public void SetColorMatch(int x, int y)
		{
			Bitmap cImage = new Bitmap(CurImageFileName);  
			Color c = cImage.GetPixel(x,y);
			msg.Setup("Is this the color you want to match?", true, c);
			if(msg.ShowDialog() == DialogResult.OK )
			{
				mom.ResetColorForMatch(c);
			}
			cImage.Dispose();
			isColorMatch = false;
			drawing = tempDrawing;
		}


		#endregion

		/// <summary>
		/// Goes back to the opened file: RemoveFromTempArray then deletes every temp step after it,
		/// and the canvas takes the file's size again.
		/// </summary>
		public void EraseAllChanges()
		{      
			this.CurImageFileName = this.OriginalCurImageFileName;
            CurImageDispose();
			this.CurImage = Image.FromFile(CurImageFileName);
			RemoveFromTempArray();
			TransformCanvas();
			this.IsDirty = false;
			Refresh();
		}

		/// <summary>
		/// Changes only the displayed and saved size; curImage keeps its pixels and OnPaint
		/// stretches it into the new canvas. The old size stays in origImgWidth and origImgHeight
		/// for CancelResizeImage.
		/// </summary>
		public void ResizeImage(int width, int height)
		{
			this.canvas.Width = width;
			this.ImgWidth = width;
			this.canvas.Height = height;
			this.ImgHeight = height;
			this.ResetAutoScroll();
			Refresh();
			this.IsDirty = true;
		}

		/// <summary>
		/// Puts canvas back to the size of the image as last loaded.
		/// </summary>
		public void CancelResizeImage()
		{
			this.canvas.Width = this.origImgWidth;
			this.canvas.Height = this.origImgHeight;
			this.ImgWidth = origImgWidth;
			this.ImgHeight = origImgHeight;
			this.ResetAutoScroll();
			this.Refresh();
		}

		public void ImageRotate90()
		{
			// A 90-degree turn swaps width and height, so the canvas is rebuilt. The flips keep
			// the size and skip TransformCanvas.
			// libgdiplus corrupts its memory turning a drawn 32bpp RGB bitmap in place, so a copy
			// is turned.
			Image turned = (Image)curImage.Clone();
			turned.RotateFlip(RotateFlipType.Rotate90FlipNone);
			CurImageDispose();
			CurImage = turned;
			TransformCanvas();
			Refresh();
			// The turned image lives only in memory until SaveTempImage writes it as a new undo
			// step and reloads it from that file.
			SaveTempImage();
			this.IsDirty = true;
		}

		public void ImageFlipHorizontal()
		{
			// libgdiplus leaves an image that has been drawn on unflipped, so a copy is flipped.
			Image flipped = (Image)curImage.Clone();
			flipped.RotateFlip(RotateFlipType.RotateNoneFlipX);
			CurImageDispose();
			CurImage = flipped;
			SaveTempImage();
			this.IsDirty = true;
		}

		public void ImageFlipVertical()
		{
			// libgdiplus leaves an image that has been drawn on unflipped, so a copy is flipped.
			Image flipped = (Image)curImage.Clone();
			flipped.RotateFlip(RotateFlipType.RotateNoneFlipY);
			CurImageDispose();
			CurImage = flipped;
			SaveTempImage();
			this.IsDirty = true;
		}

		/// <summary>
		/// Asks whether to cut a selection, a crop or, in paste mode, a copy. No or a closed dialog
		/// ends both modes; otherwise a pending polygon is saved, crop mode starts with a Cross
		/// cursor, and SetDrawTypeEnum reads the tool draw holds after SetDrawingForCrop, leaving
		/// DrawRectangle to handle the selection.
		/// </summary>
		public void ImageSelectCrop()
		{
			string s;
			if(this.mom.isPaste)
			{
				s = "Do you want to select and copy part of this image?";
			}
			else
			{
				s = "Do you want to select part of this image and make a new image?";
			}
			msg.Setup(s, true);
			mom.PeedyHelp3(s);
			DialogResult d = msg.ShowDialog();
			if( d == DialogResult.No || d == DialogResult.None)
			{
				this.Cursor = Cursors.Default;
				isCrop = false;
				mom.isPaste = false;
				return;
			}
			this.CheckPolygon();
			this.isCrop = true;
			this.Cursor = Cursors.Cross;
			draw.SetDrawingForCrop();
			SetDrawTypeEnum();
			drawing = true;
			s = "Draw a selection the same way you draw a square. Just click and drag, you'll see!" ;
			mom.PeedyHelp2(s);
		
		}

		#region WhatToDraw Methods
		/// <summary>
		/// isFree true is freehand: each move adds a segment from startPoint to the pointer and
		/// moves startPoint on, so thePath holds the whole stroke. isFree false is string art:
		/// startPoint stays at the press, so every move adds a line from there and the stroke
		/// becomes a fan. The release draws the path into curImage in high quality and saves a
		/// step.
		/// </summary>
		private void DrawFreehandLine(Graphics g, bool isFree)
		{
			GetGraphicsPath();
			try
			{
				GetPen1();
				thePath.AddLine(startPoint, tempPoint);
				if(mouseDown)
				{		
					g.SmoothingMode = SmoothingMode.HighSpeed;		
					g.DrawPath(pen1, thePath);
				}

				if(isFree)
				{
					startPoint = tempPoint;
				}

				//when not drawing save the current image and add to graphics
				if(!mouseDown && !startPoint.IsEmpty)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawPath(pen1, thePath);
					Invalidate(canvas);
					GraphicsDispose();
					Pen1Dispose();
					GraphicsPathDispose();
					SaveTempImage();
					this.IsDirty = true;
				}
			}
			catch(System.Exception)
			{
				GraphicsDispose();
				Pen1Dispose();
				GraphicsPathDispose();
			}
		}		


		/// <summary>
		/// The preview is redrawn from the press to the pointer on each paint over the newBmp
		/// snapshot, so only one line shows; the release draws it into curImage and saves a step.
		/// </summary>
		private void DrawStraightLine(Graphics g)
		{
			try
			{
				GetPen1();
				if(mouseDown)
				{		
					g.SmoothingMode = SmoothingMode.HighSpeed;		
					g.DrawLine(pen1, startPoint.X, startPoint.Y, tempPoint.X, tempPoint.Y); 
				}

				if(!mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawLine(pen1, startPoint.X, startPoint.Y, tempPoint.X, tempPoint.Y);
					Invalidate();
					Pen1Dispose();
					GraphicsDispose();
					SaveTempImage();
					this.IsDirty = true;
				}
			}
			catch(System.Exception)
			{
				Pen1Dispose();
				GraphicsDispose();
			}
		}


		/// <summary>
		/// Crop mode draws a red dashed selection. Otherwise the outline uses pen1, and the fill
		/// uses the hatch brush, the gradient brush or both when custom brushes are on, else the
		/// solid brush. The release saves a step, and for a crop the user then confirms the
		/// selection.
		/// </summary>
		private void DrawRectangle(Graphics g, bool isOutlined)
		{
			try
			{
				if(this.isCrop == true)
				{
					GetOutLinePen();
				}
				else if(isOutlined && !this.isCrop)
				{
					GetPen1();
				}


				if(mouseDown)
				{		

					g.SmoothingMode = SmoothingMode.HighSpeed;		
					if(this.isCrop == true)
					{
						outLinePen.Alignment = PenAlignment.Outset;
						g.DrawRectangle(outLinePen, GetRectangle()); 
					}
					else if(isOutlined && !this.isCrop)
					{
						g.DrawRectangle(pen1, GetRectangle()); 
					}
					else if (IsCustomBrush)
					{
						if(draw.IsHatch)
						{
							GetHatchBrush();
							g.FillRectangle(hbrush, GetRectangle()); 
						}
						if(draw.IsGradient)
						{
							GetLGbrush();
							g.FillRectangle(lgbrush, GetRectangle()); 
						}
					}
					else
					{
						GetBrush1();
						g.FillRectangle(sbrush1, GetRectangle()); 
					}

				}

				if(!mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					if(this.isCrop == true)
					{
						outLinePen.Alignment = PenAlignment.Outset;
						g.DrawRectangle(outLinePen, GetRectangle());
					}
					else if(isOutlined && !this.isCrop)
					{
						g.DrawRectangle(pen1, GetRectangle()); 
					}
					else if (IsCustomBrush)
					{
						if(draw.IsHatch)
						{
							GetHatchBrush();
							g.FillRectangle(hbrush, GetRectangle()); 
						}
						if(draw.IsGradient)
						{
							this.GetLGbrush();
							g.FillRectangle(lgbrush, GetRectangle()); 
						}
					}
					else
					{
						GetBrush1();
						g.FillRectangle(sbrush1, GetRectangle()); 
					}

					Invalidate();
					this.OutLinePenDispose();
					this.Pen1Dispose();
					this.Brush1Dispose();
					this.HatchBrushDispose();
					this.LGbrushDispose();
					this.GraphicsDispose();
					this.SaveTempImage();
					

					// A crop outline is undone below, so it doesn't mark the image changed.
					if(this.isCrop == false)
					{
						this.IsDirty = true;
					}
					
					if(this.isCrop == true)
					{
						msg.Setup("Is this the right selection?", true);
						mom.PeedyHelp3("Click the check button if this is the right selection!") ;
						if(DialogResult.OK == msg.ShowDialog())
						{
							// Undo steps back past the saved outline, so the piece is cut from the
							// image without the red dashes, and CreateCroppedImage deletes the
							// outline step.
							Undo();
							this.CreateCroppedImage(GetRectangle());
						}
						else
						{		
							// A rejected selection ends crop and paste mode, steps back past the
							// outline and drops it from the history.
							ClearAllDrawing();
							this.mom.isPaste = false;
							this.drawing = false;
							this.Undo();
							this.RemoveFromTempArray();
						}
					}
				}
			}
			catch(System.Exception)
			{
				OutLinePenDispose();
				Pen1Dispose();
				Brush1Dispose();
				HatchBrushDispose();
				LGbrushDispose();
				GraphicsDispose();

			}
		}

		/// <summary>
		/// isSimple draws an outline with pen1; otherwise it fills with the custom hatch or
		/// gradient brush, both if both are set, or the solid brush. Pens and brushes made for the
		/// final draw are released straight after it.
		/// </summary>
		private void DrawEllipse(Graphics g, bool isSimple)
		{
			try
			{
				if(isSimple)
				{
					GetPen1();
				}

				if(mouseDown)
				{		
					g.SmoothingMode = SmoothingMode.HighSpeed;		
					if(isSimple)
					{
						g.DrawEllipse(pen1, GetRectangle()); 
					}
					else if(!isSimple && IsCustomBrush)
					{
						if(draw.IsHatch)
						{
							GetHatchBrush();
							g.FillEllipse(hbrush, GetRectangle()); 
						}
						if(draw.IsGradient)
						{
							GetLGbrush();
							g.FillEllipse(lgbrush, GetRectangle()); 
						}
					}
					else
					{
						GetBrush1();
						g.FillEllipse(sbrush1, GetRectangle()); 
					}
				}

				if(!mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					if(isSimple)
					{
						g.DrawEllipse(pen1, GetRectangle()); 
						Pen1Dispose();
					}
					else if( IsCustomBrush)
					{
						if(draw.IsHatch)
						{
							GetHatchBrush();
							g.FillEllipse(hbrush, GetRectangle()); 
							HatchBrushDispose();
						}
						if(draw.IsGradient)
						{
							GetLGbrush();
							g.FillEllipse(lgbrush, GetRectangle()); 
							LGbrushDispose();
						}
					}
					else
					{
						GetBrush1();
						g.FillEllipse(sbrush1, GetRectangle()); 
						Brush1Dispose();
					}

					Invalidate();
					Pen1Dispose();
					GraphicsDispose();
					SaveTempImage();
					this.IsDirty = true;
				}
			}
			catch(System.Exception)
			{
				Pen1Dispose();
				Brush1Dispose();
				HatchBrushDispose();
				LGbrushDispose();
				GraphicsDispose();
			}
		}

		//for a warped circle
		private void DrawClosedCurve(Graphics g, bool isOutlined)
		{
			// The drag draws a path as it goes and keeps every pointSpace-th point in curvePoints;
			// the release draws a closed spline with tension 0.5 through them. Fewer than four
			// points, as in a drag of ten moves that keeps the press and moves 4 and 8, draws the
			// path instead. Custom fills use hatch or else gradient; otherwise the solid brush.
			GetPen1();
			pointSpace = 4;
			GetGraphicsPath();

			try
			{
				if(mouseDown)
				{		
					thePath.AddLine(startPoint, tempPoint);
					g.SmoothingMode = SmoothingMode.HighSpeed;		
					g.DrawPath(pen1, thePath);
					startPoint = tempPoint;
					//add point to curvepoint array to make permanent
					if(pointCount == pointSpace)
					{
						curvePoints.Add(MousePoint);
					}
				}
				if(!mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					// The points are copied to an array for the Graphics call; the list is cleared
					// after saving.
					Point[] points = new Point[curvePoints.Count];
					curvePoints.CopyTo(points);
					if(isOutlined)
					{
						if(curvePoints.Count < 4)
						{
							g.DrawPath(pen1, thePath);
						}
						else
						{
							g.DrawClosedCurve(pen1, points, 0.5f, FillMode.Alternate); 
						}
					}
					else
					{
						if(curvePoints.Count < 4)
						{
							g.DrawPath(pen1, thePath);
							Pen1Dispose();
						}
						else if(IsCustomBrush)
						{
							if(draw.IsHatch)
							{
								GetHatchBrush();
								g.FillClosedCurve(hbrush, points, FillMode.Alternate, 0.5f);
								HatchBrushDispose();
							}
							else if(draw.IsGradient)
							{
								GetLGbrush();
								g.FillClosedCurve(lgbrush, points, FillMode.Alternate, 0.5f);
								LGbrushDispose();
							}
						}
						else
						{
							GetBrush1();
							g.FillClosedCurve(sbrush1, points, FillMode.Alternate, 0.5f);
							Brush1Dispose();
						}
					}

					Invalidate();
					Pen1Dispose();
					GraphicsDispose();
					GraphicsPathDispose();
					SaveTempImage();
					this.IsDirty = true;
					//need to clear arraylist and points array
					curvePoints.Clear();
					points = null;
				}
			}
			catch(System.Exception)
			{
				OutLinePenDispose();
				Pen1Dispose();
				Brush1Dispose();
				LGbrushDispose();
				HatchBrushDispose();
				GraphicsDispose();
				GraphicsPathDispose();			
			}
		}
		
		/// <summary>
		/// Same sampling as DrawClosedCurve but draws an open spline; fewer than three points draws
		/// the raw path. A drag of twelve moves keeps the press and moves 4, 8 and 12, so four
		/// points give a spline.
		/// </summary>
		private void DrawCurve(Graphics g)
		{
			pointSpace=4;
			GetGraphicsPath();
			GetPen1();
			try
			{
				if(mouseDown)
				{		
					thePath.AddLine(startPoint, tempPoint);
					g.SmoothingMode = SmoothingMode.HighSpeed;		
					g.DrawPath(pen1, thePath);
					startPoint = tempPoint;
					//add point to curvepoint array to make permanent
					if(pointCount == pointSpace)
					{
						curvePoints.Add(MousePoint);
					}
				}

				if(!mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					Point[] points = new Point[curvePoints.Count];
					curvePoints.CopyTo(points);
					if(curvePoints.Count < 3)
					{
						g.DrawPath(pen1, thePath);
					}
					else
					{
						g.DrawCurve(pen1, points, 0.5f);
					}
					Invalidate(canvas);
					GraphicsDispose();
					Pen1Dispose();
					GraphicsPathDispose();
					SaveTempImage();
					this.IsDirty = true;
					//need to clear arraylist and points array
					curvePoints.Clear();
					points = null;
				}
			}
			catch(System.Exception)
			{
				GraphicsDispose();
				Pen1Dispose();
				GraphicsPathDispose();
			}

		}

		/// <summary>
		/// The arc lies on the ellipse that fits arcRect, the rectangle the drag has covered
		/// (MouseDown starts it at arcStart, MouseMove grows it). It starts in the direction of
		/// arcStart seen from arcCenter and ends in the direction of the pointer. Each direction
		/// is a right triangle from the centre: its sides along X and Y give the tangent, the
		/// arc tangent gives the angle within the quarter, and the quarter rectangle holding the
		/// point turns it into degrees clockwise from the X axis. The arc turns the way the drag
		/// went at arcCheck, clockwise when that can't be told. Example: arcRect (20,20,100,60),
		/// start (20,20) and end (120,80) give a start of about 211 degrees and a sweep of about
		/// 179, the upper right half of the ellipse.
		/// </summary>
		private void DrawArc(Graphics g)
		{
			try
			{
				GetPen1();
				if(arcRect.Width < 1 || arcRect.Height < 1)
				{
					// A click with no drag gives no ellipse to draw on.
					if(!mouseDown)
					{
						Pen1Dispose();
						GraphicsDispose();
					}
					return;
				}
				BuildRectangles();

				// The legs of the start triangle: its X side from arcCenter and its Y side from
				// the centre line. Float division by a zero X side gives infinity, which Atan
				// turns into 90 degrees.
				startTriangleXYpoint = new Point(Convert.ToInt32(arcStart.X), arcCenter.Y);
				startTriangleSideX = Math.Abs(startTriangleXYpoint.X - arcCenter.X);
				startTriangleSideY = Math.Abs(arcStart.Y - startTriangleXYpoint.Y);
				startTangent = startTriangleSideY / startTriangleSideX;
				startAngle = ArcQuarterAngle(arcStart, startTangent);

				sweepTriangleXYpoint = new Point(tempPoint.X, arcCenter.Y);
				sweepTriangleSideX = Math.Abs(sweepTriangleXYpoint.X - arcCenter.X);
				sweepTriangleSideY = Math.Abs(tempPoint.Y - sweepTriangleXYpoint.Y);
				sweepTangent = sweepTriangleSideY / sweepTriangleSideX;
				double endAngle = ArcQuarterAngle(tempPoint, sweepTangent);

				// The same triangle for arcCheck; only its angle from the start is kept, brought
				// into 0 to 360.
				double checkTangent = Math.Abs(arcCheck.Y - arcCenter.Y) / Math.Abs(arcCheck.X - arcCenter.X);
				double checkTurn = ((ArcQuarterAngle(arcCheck, checkTangent) - startAngle) % 360 + 360) % 360;

				// The % 360 + 360 and % 360 bring any difference into 0 to 360: an end at 30 and a
				// start at 300 give -270, then 90, a quarter clockwise.
				sweepAngle = ((endAngle - startAngle) % 360 + 360) % 360;
				// checkTurn over 180 means arcCheck lies counterclockwise of the start, so the
				// sweep becomes negative: 90 becomes -270, the same end reached the other way
				// round.
				if(checkTurn > 180)
				{
					// turning counterclockwise
					sweepAngle -= 360;
				}

				if(mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighSpeed;
					g.DrawArc(pen1, arcRect, (float)startAngle, (float)sweepAngle);
				}

				if(!mouseDown)
				{
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawArc(pen1, arcRect, (float)startAngle, (float)sweepAngle);
					Invalidate();
					Pen1Dispose();
					GraphicsDispose();
					SaveTempImage();
					this.IsDirty = true;
				}
			}
			catch(System.Exception)
			{
				Pen1Dispose();
				GraphicsDispose();
			}
		}

		/// <summary>
		/// Turns the angle whose tangent is given (0 to 90 degrees inside a quarter) into degrees
		/// clockwise from the X axis, from the quarter rectangle of BuildRectangles that holds
		/// the point: lower right as is, lower left 180 minus it, upper left 180 plus it, upper
		/// right 360 minus it. The centre itself counts as 0.
		/// </summary>
		private double ArcQuarterAngle(PointF p, double tangent)
		{
			// NaN comes from 0/0, when the point sits on arcCenter.
			if(double.IsNaN(tangent))
			{
				return 0;
			}
			double angle = Math.Atan(tangent) * 180.0 / Math.PI;
			// Lower right is tested first and the quarters can overlap by a pixel, so a point in
			// two quarters goes to the first tested; a point in none of the first three is taken
			// as upper right.
			if(rectLowR.Contains(p))
			{
				return angle;
			}
			else if(rectLowL.Contains(p))
			{
				return 180.0 - angle;
			}
			else if(rectUpL.Contains(p))
			{
				return 180.0 + angle;
			}
			else
			{
				return 360.0 - angle;
			}
		}


		//handles both filled and outline polygons
		private void DrawPolygons(Graphics gin, bool isSimple)
		{
			// During a press the last corner follows the pointer and the whole polygon is
			// previewed, or a line while there is only one corner. On release curImage is reloaded
			// from the current file and the polygon is drawn into it in full, so each click
			// redraws it with one more corner; nothing is saved until CheckPolygon. With
			// polygonUndo set the reload alone erases the polygon and its corners are cleared.
			if(isSimple)
			{
				GetPen1();
			}
			try
			{
				if(mouseDown)
				{	
					gin.SmoothingMode = SmoothingMode.HighSpeed;		
					if(polyDrawPoints.Count > 1 )
					{
						// Replace the previous pointer corner with the current one.
						polyDrawPoints.RemoveAt(polyDrawPoints.Count - 1);
						polyDrawPoints.Add(MousePoint);
						Point[] points = new Point[polyDrawPoints.Count];
						polyDrawPoints.CopyTo(points);
						polygonPoints.Add(points);
						if(isSimple)
						{
							gin.DrawPolygon(pen1, points);
						}
						else if(!isSimple && IsCustomBrush)
						{
							if(draw.IsHatch)
							{
								GetHatchBrush();
								gin.FillPolygon(hbrush, points);
							}
							if(draw.IsGradient)
							{
								GetLGbrush();
								gin.FillPolygon(lgbrush, points);
							}
						}
						else
						{
							GetBrush1();
							gin.FillPolygon(sbrush1, points);
						}
						points = null;
					}
					else
					{
						GetPen1();
						gin.DrawLine(pen1, startPoint.X, startPoint.Y, tempPoint.X, tempPoint.Y); 
					}
				}

				if(!mouseDown)
				{
					GraphicsDispose();
					ResetCurImageForPolygon();
					if(polyDrawPoints.Count > 1)
					{
						//in case the undo was clicked leadint to another drawing
						if(polygonUndo == false)
						{
							Graphics g = Graphics.FromImage(CurImage);
							g.SmoothingMode = SmoothingMode.HighQuality;		
							g.DrawImage(CurImage, canvas);
							Point[] points = new Point[polyDrawPoints.Count];
							polyDrawPoints.CopyTo(points);
							polygonPoints.Add(points);
							if(isSimple)
							{
								g.DrawPolygon(pen1, points);
								Pen1Dispose();
							}
							else if(IsCustomBrush)
							{
								if(draw.IsHatch)
								{
									GetHatchBrush();
									g.FillPolygon(hbrush, points);
									HatchBrushDispose();
								}
								if(draw.IsGradient)
								{
									GetLGbrush();
									g.FillPolygon(lgbrush, points);
									LGbrushDispose();
								}
							}
							else
							{
								GetBrush1();
								g.FillPolygon(sbrush1, points);
								Brush1Dispose();
							}
							Invalidate(canvas);
							g.Dispose();
							g = null;
							this.IsDirty = true;
							points = null;
						}
						else
						{
							Graphics g = Graphics.FromImage(CurImage);
							g.SmoothingMode = SmoothingMode.HighQuality;		
							g.DrawImage(CurImage, canvas);
							Invalidate(canvas);
							g.Dispose();
							g = null;
							polyDrawPoints.Clear();
							polygonPoints.Clear();
							polygonUndo = false;
						}
					}
					else
					{
						// A first click has only one corner, so the release point is added and a
						// line is drawn between them.
						polyDrawPoints.Add(MousePoint);
						Point[] points = new Point[polyDrawPoints.Count];
						polyDrawPoints.CopyTo(points);
						polygonPoints.Add(points);
						//here if just click begin and end point only - draw a line
						GetPen1();
						Graphics g = Graphics.FromImage(CurImage);
						g.SmoothingMode = SmoothingMode.HighQuality;		
						g.DrawImage(CurImage, canvas);
						g.DrawLine(pen1, startPoint.X, startPoint.Y, tempPoint.X, tempPoint.Y);
						Invalidate(canvas);
						g.Dispose();
						Pen1Dispose();
					}
				}
				Pen1Dispose();
			}
			catch(System.Exception ex)
			{
				errorMessage = "We couldn't keep up with you! Please try again. ";
				Error.Generic(errorMessage, ex);
			}
			// Undo is offered once enough polygon states are recorded; while drawPolygon is set
			// Undo goes to PolygonUndo.
			if(polygonPoints.Count > 3)
			{
				this.mom.EnableUndo();
				undoEnabled = true;
			}
			else
			{
				this.mom.DisableUndo();
				undoEnabled = false;
			}
		}

		/// <summary>
		/// Places the parent's copy file with its top left at the pointer: a preview on each paint
		/// and, on release, into curImage, saved as a step. The copy file is then deleted and the
		/// tool cleared, so a copy is placed once. If the file is gone the tool is just cleared.
		/// </summary>
		private void DrawPasteCopy(Graphics g)
		{
			if( !System.IO.File.Exists(mom.copyFileName))
			{
				ClearAllDrawing();
				return;
			}
			Image copyImage;
			using(System.IO.FileStream fs = new System.IO.FileStream(mom.copyFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			{
				// An image needs its stream for as long as it is drawn, so it reads from a copy
				// in memory, which leaves the file free to be deleted.
				System.IO.MemoryStream ms = new System.IO.MemoryStream();
				fs.CopyTo(ms);
				copyImage = Image.FromStream(ms);
			}
			try
			{
				try
				{
					if(mouseDown)
					{
						g.DrawImage(copyImage, MouseX, MouseY);
						copyImage.Dispose();
					}
					if(!mouseDown)
					{
						g.DrawImage(copyImage, MouseX, MouseY);
						GraphicsDispose();
						copyImage.Dispose();
						mom.PeedyPlay("Congratulate");
						SaveTempImage();
						this.IsDirty = true;
						this.mom.isPaste = false;
						//to fix preview paste bitmap
						this.mh.DeleteFile(this.mom.copyFileName);
						this.mom.copyFileName = "";
						ClearAllDrawing();
						Invalidate();
					}
				}
				catch(System.Exception ex)
				{
					errorMessage = "Please try again. ";
					Error.Generic(errorMessage, ex);
				}
			}
			finally
			{
				if(copyImage != null)
				{
					copyImage.Dispose();
				}
			}
		}

		#endregion

		#region Utility Functions used in WhatToDraw


		/// <summary>
		/// Dashed outline pen, built only when null: red and 1 pixel wide for a crop selection,
		/// otherwise 2 pixels in Color1, or black when no colour is set.
		/// </summary>
		private void GetOutLinePen()
		{
			 if(outLinePen == null)
			 {
				 if(this.isCrop)
				 {
					 outLinePen = new Pen(Color.Red, 1);
					 outLinePen.DashStyle = DashStyle.Dash;
				 }
				 else if(this.color1.IsEmpty)
				 {
					 outLinePen = new Pen(Color.Black, 2);
					 outLinePen.DashStyle = DashStyle.Dash;
				 }
				 else
				 {
					 outLinePen = new Pen(this.Color1, 2);
					 outLinePen.DashStyle = DashStyle.Dash;
				 }
			 }
		}

		/// <summary>
		/// Built only when null: a plain pen from draw, or with custom brushes a pen of
		/// draw.PenWidthF painted with the hatch or gradient brush; with both set, the gradient pen
		/// is the one kept.
		/// </summary>
		private void GetPen1()
		{
			if(pen1 == null)
			{
				if(!IsCustomBrush)
				{
					pen1 = draw.SimplePen();
				}
				else
				{
					if(draw.IsHatch)
					{
						GetHatchBrush();
						pen1 = new Pen(hbrush, draw.PenWidthF);
					}
					if(draw.IsGradient)
					{
						GetLGbrush();
						pen1 = new Pen(lgbrush, draw.PenWidthF);
					}
				}
			}
		}

		private void GetBrush1()
		{
			if(sbrush1 == null)
			{
				sbrush1 = draw.SimpleBrush();
			}
		}

		private void Brush1Dispose()
		{
			if(sbrush1 != null)
			{
				sbrush1.Dispose();
				sbrush1 = null;
				draw.Brush1Dispose();
			}
		}

		/// <summary>
		/// Orders the corners so a drag in any direction gives a positive size: start (50,40) and
		/// pointer (10,90) give (10,40,40,50).
		/// </summary>
		private Rectangle GetRectangle()
		{
			Rectangle rectangle = new Rectangle(Math.Min(startPoint.X, tempPoint.X),  
					Math.Min(startPoint.Y, tempPoint.Y),
					Math.Abs(tempPoint.X - startPoint.X),
					Math.Abs(tempPoint.Y - startPoint.Y));
			return rectangle;
		}

		//used by drawing arc in whattodraw
		private void BuildRectangles()
		{
			// The centre sits half the size plus one from the top left of arcRect, and each
			// quarter is half the size plus one, rounded up, so the quarters meet or overlap
			// slightly and reach past the edges of arcRect. For arcRect (20,20,100,60) the centre
			// is (71,51) and each quarter is 51 by 31.
			arcCenter.X = Convert.ToInt32(Math.Abs((arcRect.Width / 2.0f ) + 1)+ arcRect.Left);
			arcCenter.Y = Convert.ToInt32(Math.Abs((arcRect.Height / 2.0f) + 1)+ arcRect.Top);

			//more needed when you have odd number of pixels for width/height of rectangle
			rectUpL.X = arcRect.Left;
			rectUpL.Y = arcRect.Top;
			rectUpL.Width = Convert.ToInt32(Math.Ceiling((arcRect.Width / 2.0f ) + 1));
			rectUpL.Height = Convert.ToInt32(Math.Ceiling((arcRect.Height / 2.0f) + 1));
			rectUpR.X = arcCenter.X;
			rectUpR.Y = arcRect.Top;
			rectUpR.Width = Convert.ToInt32(Math.Ceiling((arcRect.Width / 2.0f ) + 1));
			rectUpR.Height = Convert.ToInt32(Math.Ceiling((arcRect.Height / 2.0f) + 1));
			rectLowL.X = arcRect.Left;
			rectLowL.Y = arcCenter.Y;
			rectLowL.Width = Convert.ToInt32(Math.Ceiling((arcRect.Width / 2.0f ) + 1));
			rectLowL.Height = Convert.ToInt32(Math.Ceiling((arcRect.Height / 2.0f) + 1)); 
			rectLowR.X = arcCenter.X; 
			rectLowR.Y = arcCenter.Y;
			rectLowR.Width = Convert.ToInt32(Math.Ceiling((arcRect.Width / 2.0f ) + 1));
			rectLowR.Height = Convert.ToInt32(Math.Ceiling((arcRect.Height / 2.0f) + 1));

		}

		/// <summary>
		/// Writes TextMessage in draw.Font1 at the pointer; the release draws it into curImage,
		/// saves a step and clears the tool, so each text is placed once.
		/// </summary>
		private void Drawtext(Graphics g)
		{
			try
			{
				GetBrush1();
				
				if(mouseDown)
				{		
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
					g.DrawString(TextMessage, draw.Font1, sbrush1 , MouseX, MouseY);
				}

				if(!mouseDown)
				{
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit ;
					g.DrawString(TextMessage, draw.Font1, sbrush1 , MouseX, MouseY);
					ClearAllDrawing();
					Invalidate();
					Brush1Dispose();
					GraphicsDispose();
					SaveTempImage();
					this.IsDirty = true;
				}
			}
			catch(System.Exception)
			{
				Brush1Dispose();
				GraphicsDispose();
			}
		}
		
		/// <summary>
		/// Ends crop mode and saves a polygon in progress.
		/// </summary>
		public void KillSpecialties()
		{
			isCrop = false;
			CheckPolygon();
		}
		
		/// <summary>
		/// Returns the canvas to no tool. Setting startPoint to (0,0) makes it Point.Empty, so a
		/// release before the next press draws nothing.
		/// </summary>
		public void ClearAllDrawing()
		{
			DrawType = DrawStuff.Nothing;
			drawing = false;
			KillSpecialties();
			IsCustomBrush = false;
			isDrawText = false;
			draw.ResetShapesLinesDefault();
			GraphicsPathDispose();
			startPoint.X = 0;
			startPoint.Y = 0;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The first checked option wins in this order, so text is picked only when no freehand,
		/// line or curve button is checked. With no match, drawing is cleared.
		/// </summary>
		public void SetDrawTypeEnum()
		{
			if(draw.radioFreehand.Checked)
			{
				DrawType = DrawStuff.Freehand;
			}
			else if(draw.radioLine.Checked && !draw.radioStringArt.Checked)
			{
				DrawType = DrawStuff.Line;
			}
			else if(draw.radioLine.Checked && draw.radioStringArt.Checked)
			{
				DrawType = DrawStuff.ArtLine;
			}
			else if(draw.radioCurve.Checked)
			{
				DrawType = DrawStuff.Curve;
			}
			else if(this.isDrawText)
			{
				DrawType = DrawStuff.DrawText;
			}
			else if(draw.radioArc.Checked)
			{
				DrawType = DrawStuff.Arc;
			}
			else if(draw.radioClosedCurve.Checked && draw.radioShapeOutline.Checked)
			{
				DrawType = DrawStuff.ClosedCurveOut;
			}
			else if(draw.radioClosedCurve.Checked && draw.radioShapeFilled.Checked)
			{
				DrawType = DrawStuff.ClosedCurveFill;
			}
			else if(draw.radioRectangle.Checked && draw.radioShapeOutline.Checked)
			{
				DrawType = DrawStuff.RectangleOut;
			}
			else if(draw.radioRectangle.Checked && draw.radioShapeFilled.Checked)
			{
				DrawType = DrawStuff.RectangleFill;	
			}
			else if(draw.radioEllipse.Checked && draw.radioShapeOutline.Checked)
			{
				DrawType = DrawStuff.EllipseOut;
			}
			else if(draw.radioEllipse.Checked && draw.radioShapeFilled.Checked)
			{
				DrawType = DrawStuff.EllipseFill;
			}
			else if(draw.radioPolygon.Checked && draw.radioShapeOutline.Checked)
			{
				DrawType = DrawStuff.PolygonOut;
			}
			else if(draw.radioPolygon.Checked && draw.radioShapeFilled.Checked)
			{
				DrawType = DrawStuff.PolygonFill;
			}
			else
			{
				ClearAllDrawing();
			}
		}

		/// <summary>
		/// Single switch for both stages: OnPaint calls it with the paint Graphics while mouseDown
		/// is set for a preview, and ChildForm_MouseUp and PolygonUndo call it with a Graphics on
		/// curImage for the final drawing. isDrawText overrides the chosen type, and an unknown
		/// type clears drawing.
		/// </summary>
		private void WhatToDraw(Graphics g)
		{
			if(isDrawText)
			{
				this.DrawType = DrawStuff.DrawText;
			}
			try
			{
				string n = this.DrawType.ToString();
				bool b;
				switch(n)
				{
					case "Freehand":
						b = true;
						DrawFreehandLine(g, b);
						break;
					case "Line":
						DrawStraightLine(g);
						break;
					case "Curve":
						DrawCurve(g);
						break;
					case "Arc":
						DrawArc(g);
						break;
					case "ArtLine":     //string art
						b = false;
						DrawFreehandLine(g, b);
						break;
					case "DrawText":
						Drawtext(g);
						break;
					case "DrawCopy":
						DrawPasteCopy(g);
						break;
					case "ClosedCurveOut":
						b = true;
						DrawClosedCurve(g, b);
						break;
					case "ClosedCurveFill":
						b = false;
						DrawClosedCurve(g, b);
						break;
					case "RectangleOut":
						b = true;
						DrawRectangle(g, b);
						break;
					case "RectangleFill":
						b = false;
						DrawRectangle(g,b);
						break;
					case "EllipseOut":
						b = true;
						DrawEllipse(g, b);
						break;
					case "EllipseFill":
						b = false;
						DrawEllipse(g, b);
						break;
					case "PolygonOut":
						b = true;
						drawPolygon = true;
						DrawPolygons(g, b);
						break;
					case "PolygonFill":
						b = false;
						drawPolygon = true;
						DrawPolygons(g, b);
						break;
					default:
						ClearAllDrawing();
						break;
				}
			}
			catch(System.Exception ex)
			{
				errorMessage = "Please start again, there has been a problem. ";
				Error.Generic(errorMessage, ex);
			}
		}

		/// <summary>
		/// Reloads curImage from the current file so a polygon can be redrawn on a clean copy. The
		/// file name must be in tempArray; otherwise the index is -1 and the lookup throws, which
		/// DrawPolygons reports.
		/// </summary>
		private void ResetCurImageForPolygon()
		{
			int i = tempArray.IndexOf(CurImageFileName);
			string temp = tempArray[i].ToString();
			CurImageDispose();
			CurImage = Image.FromFile(temp);	
			ResetAutoScroll();
		}

		/// <summary>
		/// A polygon lives only in curImage until this saves it as one undo step.
		/// </summary>
		public void CheckPolygon()
		{
			if(drawPolygon)
			{
				SaveTempImage();
				drawPolygon = false;
			}
		}


		//RESOURCE DISPOSALS

		private void ResourcesDispose()
		{
			// Releases pens and brushes only; the Graphics and the path are released by the Draw
			// methods.
			this.Brush1Dispose();
			this.LGbrushDispose();
			this.HatchBrushDispose();
			this.Pen1Dispose();
			this.OutLinePenDispose();
		}


		private void GetHatchBrush()
		{	
			if(hbrush == null)
			{
				hbrush = draw.GetHatchBrush();
			}
		}

		private void HatchBrushDispose()
		{
			if(hbrush != null)
			{
				hbrush.Dispose();
				hbrush = null;
				draw.HatchBrushDispose();
			}
		}

		/// <summary>
		/// Built only when null. Without a pattern rectangle the gradient runs across the whole
		/// canvas, so its colours depend on where a shape lies rather than on the shape.
		/// </summary>
		private void GetLGbrush()
		{
			if(lgbrush == null)
			{
				if(draw.UsePatternRect)
				{
					lgbrush = draw.GetLinearPatternBrush();
				}
				else
				{
					lgbrush = new LinearGradientBrush(canvas, draw.ForeColor, draw.BackColor, draw.Lgmode); 
				}
			}
		}

		private void LGbrushDispose()
		{
			if(lgbrush != null)
			{
				lgbrush.Dispose();
				lgbrush = null;
				draw.LGbrushDispose();
			}
		}

		private void OutLinePenDispose()
		{
			if(outLinePen != null)
			{
				outLinePen.Dispose();
				outLinePen = null;
			}
		}


		private void Pen1Dispose()
		{
			if (pen1 != null)
			{
				this.pen1.Dispose();
				this.pen1 = null;
				this.draw.Pen1Dispose();
			}
		}

		/// <summary>
		/// Reused while g is not null; the Draw methods end it with GraphicsDispose after their
		/// final drawing. Graphics.FromImage throws for an image with an indexed pixel format.
		/// </summary>
		private Graphics GetGraphicsCurImage()
		{
			if(g == null)
			{
				g = Graphics.FromImage(curImage);    //graph of image
				g.SmoothingMode = SmoothingMode.HighQuality;
			}
			return g;
		}

		private void GetGraphicsFromNewBmp()
		{
			if(g== null)
			{
				g = Graphics.FromImage(newBmp);    //graph of image
			}
			g.SmoothingMode = SmoothingMode.HighSpeed;
		}

		/// <summary>
		/// Created lazily and kept across preview paints so segments add up until the final draw
		/// disposes it.
		/// </summary>
		private void GetGraphicsPath()
		{
			if(thePath == null)
				{
					thePath = new GraphicsPath();
					thePath.StartFigure();
				}
		}

		private void GraphicsPathDispose()
		{
			if(thePath != null)
			{
				thePath.Dispose();
				thePath = null;
			}
		}

		private void GraphicsDispose()
		{
			if(g != null)
			{
				g.Dispose();
				g = null;
			}
		}

		private void CurImageDispose()
		{
			if(curImage != null)
			{
				curImage.Dispose();
				curImage = null;
			}
		}

		private void NewBmpDispose()
		{
			if(newBmp != null)
			{
				newBmp.Dispose();
				newBmp = null;
			}
		}

		#endregion

		/// <summary>
		/// Writes curImage to the next temp file and makes that file current. With tempCount 2 and
		/// an image from a .png file, the new path is TempPath plus temp3.png. When
		/// mh.SaveTempImage returns true curImage is reloaded from the new file and CurIndex moves
		/// to the end; otherwise the entry is taken out again.
		/// </summary>
		public void SaveTempImage()
		{
			System.IO.FileInfo fi = new System.IO.FileInfo(CurImageFileName);
		 	string ext = fi.Extension;
			ext = ext.ToLower();
			// A step after an Undo replaces the steps that Redo would have brought back.
			if(isUndo)
			{
				RemoveFromTempArray();
			}
            tempFilePath = TempPath + @"temp" + (tempCount + 1) + ext;
			AddToTempArray(tempFilePath);
			
			if ( mh.SaveTempImage(ext, tempFilePath, CurImage, ImgWidth, ImgHeight))
			{
				// curImage is reloaded from the written file, so later Undo, Redo and polygon
				// reloads all work from files.
				this.CurImage = null;
				this.CurImageFileName = tempFilePath;
				this.CurImage = Image.FromFile(tempFilePath);
				TransformCanvas();
				Invalidate(canvas); // needed to ready the invalidation for canvas for repainting else error
				this.CurIndex = tempArray.Count - 1;
				mom.EnableUndo();
				undoEnabled = true;
			}
			else
			{
				//well, there was some error in saving, so remove the last from the array
				tempArray.RemoveAt(tempArray.Count - 1);
			}
		}

		/// <summary>
		/// Below MaxTemps the path is appended. At the cap, entries from index 1 are deleted with
		/// their files until there is room, which keeps the opened file at index 0: 16 entries lose
		/// the one at index 1, then the new one makes 16 again.
		/// </summary>
		private void AddToTempArray(string tempFilePath)
		{
			if(tempArray.Count < MaxTemps )
			{
				tempArray.Add(tempFilePath);
				tempCount++;
			}
			else
			{
					int rem = 1;
					while(tempArray.Count >= MaxTemps)
					{
						mh.DeleteFile(tempArray[rem].ToString());
						tempArray.RemoveAt(rem);
					}
					if(tempArray.Count < MaxTemps)
					{
						tempArray.Add(tempFilePath);
						tempCount++;
					}
			}
		}

		/// <summary>
		/// Deletes every step after the current file, the redo tail, together with its files, then
		/// turns Redo off. With the current file at index 1 of four entries, entries 2 and 3 go.
		/// </summary>
		private void RemoveFromTempArray() //used when draw a circle
		{
			int i = tempArray.IndexOf(CurImageFileName);  
			//increment by one for all files not deleted
			i++;   
			while(i < tempArray.Count)
			{
				mh.DeleteFile(tempArray[i].ToString());
				tempArray.RemoveAt(i);
				tempCount--;
			} 
			isUndo = false;
			mom.DisableRedo();
			redoEnabled = false;
		}


		/// <summary>
		/// Returns to the opened file's name and deletes every temp step after it; curImage itself
		/// is not reloaded here.
		/// </summary>
		public void RemoveTempArray()
		{
			this.CurImageFileName = this.OriginalCurImageFileName;
			RemoveFromTempArray();
		}

		/// <summary>
		/// Steps one entry back in tempArray and loads that file; reaching index 0 turns Undo off.
		/// With original, temp1 and temp2 listed and temp2 shown, Undo shows temp1 and turns Redo
		/// on. If the earlier file fails to load, the one shown before is loaded again. isUndo
		/// makes the next new step drop the redo tail.
		/// </summary>
		public void Undo()
		{
			if(!drawPolygon)
			{
				//always remember that you are in tempArray except for open
				int i = tempArray.IndexOf(CurImageFileName);  
				CurIndex = i;
				if (i > 0)
				{
					CurIndex -= 1;
					if(CurIndex == 0)
					{
						this.mom.DisableUndo();
						undoEnabled = false;
					}
					this.CurImageFileName = tempArray[CurIndex].ToString();   
					try
					{
						CurImageDispose();
						CurImage = Image.FromFile(CurImageFileName);
						TransformCanvas();
						this.Refresh();
						isUndo = true;
					}
					catch(System.Exception)
					{
						CurImageFileName = tempArray[i].ToString();
						CurImageDispose();
						CurImage = Image.FromFile(CurImageFileName);
						Invalidate(canvas);
					}
				}
				else
				{
					this.mom.DisableUndo();
					undoEnabled = false;
				}
				if(CurIndex < (tempArray.Count - 1) )
				{
					this.mom.EnableRedo();
					redoEnabled = true;
				}
				else 
				{
					this.mom.DisableRedo();
					redoEnabled = false;
				}
			}
			else //polygon undo else
			{
				PolygonUndo();
			}
		}

		public void PolygonUndo()
		{
			this.polygonUndo = true;
			WhatToDraw(this.GetGraphicsCurImage());
		}

		/// <summary>
		/// Steps one entry forward and loads it; reaching the last entry turns Redo off, and any
		/// index above 0 turns Undo on. A failed load goes back to the file shown before.
		/// </summary>
		public void Redo()
		{
			int i = tempArray.IndexOf(CurImageFileName);  
			CurIndex = i;
			if(i < (tempArray.Count - 1))
			{
				CurIndex += 1;
				if( CurIndex == (tempArray.Count - 1))
				{
					this.mom.DisableRedo();
					redoEnabled = false;
				}
				this.CurImageFileName = tempArray[CurIndex].ToString();   
				try
				{
					//which the graphics is finished get rid of it             
					CurImageDispose();
					CurImage = Image.FromFile(CurImageFileName);
					TransformCanvas();
					this.Refresh();
				}
				catch(System.Exception)
				{
					CurImageFileName = tempArray[i].ToString();
					CurImageDispose();
					CurImage = Image.FromFile(CurImageFileName);
					Invalidate(canvas);
				}
			}
			else 
			{
				this.mom.DisableRedo();
				redoEnabled = false;
			}
			if(CurIndex > 0) 
			{
				this.mom.EnableUndo();
				undoEnabled = true;
			}
		}


		#region Events

		private void ChildForm_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}

		/// <summary>
		/// A blank canvas gets its bitmap here, after the constructor, from the size and colour
		/// NewCanvasBmp stored.
		/// </summary>
		private void ChildForm_Load(object sender, System.EventArgs e)
		{
			if(isBlankForm)
			{
				this.setBmp();
			}
		}

		/// <summary>
		/// LastChildClosing tells the parent whether this is its last canvas. A changed image asks
		/// SaveDelete: No or Cancel closes without saving, Yes passes curImage to
		/// mh.SaveOpenImageChanges with the opened file's name at ImgWidth by ImgHeight, Abort
		/// deletes the opened file through mh.DeleteFile with a sound, and Ignore keeps the canvas
		/// open and clears the parent's appClosing. Unless closing is cancelled, the temp folder is
		/// deleted.
		/// </summary>
		private  void ChildForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			this.mom.momStatusBar = "Please wait...";
			e.Cancel = false;
			if(mom.MdiChildren.Length == 1)
			{
				mom.LastChildClosing = true;
			}
			else
			{
				mom.LastChildClosing = false;
			}

			if(IsDirty)//makes sure if changes have been saved - to exit when this window all that is left since it is the one we want to see 
			{   
				//Prompt to save
				sd = new SaveDelete(OriginalCurImageFileName);
				DialogResult result = sd.ShowDialog();
				if(result == DialogResult.No || result == DialogResult.Cancel)
				{
					this.Visible = false;
					this.MdiParent = null;
				}

				else if(result == DialogResult.Yes)
				{
					CurImage = mh.SaveOpenImageChanges(OriginalCurImageFileName, CurImage, this.ImgWidth, ImgHeight);
					CurImage.Dispose();
					this.Visible = false;
					this.MdiParent = null;
				}

				else if(result == DialogResult.Abort)  //delete file and image from disk
				{
					this.Visible = false;
					// curImage is released before the delete, as its file stays open while the
					// image lives.
					CurImage.Dispose();
					CurImage = null;
					Application.DoEvents();
					//perform a sound
					SoundPaths s = new SoundPaths(mom.autodestructWav, this.mom.explodeWav);
					// BeginInvoke queues the sound on the window's thread, so closing goes on
					// without waiting for it.
					BeginInvoke(new PlaySound(Sound.DeleteFile), new object[] { s });
					this.mom.PeedyPlay("Surprised");
					//both must be disposed before deleting
					this.mh.DeleteFile(OriginalCurImageFileName);
					this.MdiParent = null;
				}
				else if(result == DialogResult.Ignore)
				{
					e.Cancel = true;
					mom.appClosing = false;
				}
			}
			else
			{
				this.Visible = false;
				this.MdiParent = null;
				this.Dispose();
			}

			if(e.Cancel == false)
			{
				this.DeleteTemp();
			}
		}


		/// <summary>
		/// With no canvas left the document count starts again at 0, so the next canvas is number 1
		/// and uses Temp1.
		/// </summary>
		private void ChildForm_Closed(object sender, System.EventArgs e)
		{
			if(this.mom.MdiChildren.Length == 0)
			{
				PainterBeta.ParentForm.documentCount = 0;  
				mom.DisAbleMenuItems();
			}
		}

		/// <summary>
		/// A Cross cursor means a crop or copy selection was asked for and not made; leaving the
		/// canvas cancels it.
		/// </summary>
		private void ChildForm_Deactivate(object sender, System.EventArgs e)
		{
			if(this.Cursor == Cursors.Cross)
			{
				//user has chosen menu option and did not perform a snip
				this.mom.isPaste = false;
				this.isCrop = false;
				this.drawing = false;
				draw.ResetShapesLinesDefault();
				this.Cursor = Cursors.Default;
				return;
			}

			 this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Restores this canvas's palette choice on the parent. Paste mode wins over a drawing
		/// tool: the canvas switches to DrawCopy with the copy cursor.
		/// </summary>
		private void ChildForm_Activated(object sender, System.EventArgs e)
		{
			if(this.selectedColorRadio == null)
			{
				selectedColorRadio = mom.selectedRadio;
			}
			mom.ResetColorPalette(selectedColorRadio);
			
			if(this.drawing == true && this.mom.isPaste == false)
			{
				this.Cursor = new Cursor(this.GetType(), "PENCIL.CUR");
			}

			if(this.mom.isPaste == true)
			{
				this.drawing = false;
				DrawType = DrawStuff.DrawCopy;
				this.Cursor = new Cursor(this.GetType(), "DRAGCOPY.CUR");
				return;
			}
			
			if(this.mom.isPaste == false && this.drawing == false)
			{
				this.Cursor = Cursors.Default;
			}
		}


		private void ChildForm_Resize(object sender, System.EventArgs e)
		{
		}
		#endregion Events

		/// <summary>
		/// Signature of Sound.DeleteFile, which ChildForm_Closing runs through BeginInvoke with a
		/// SoundPaths argument.
		/// </summary>
		private delegate void PlaySound(EventArgs e);

	}
}
#endregion
