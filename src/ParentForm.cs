/*
 * Acts as the MDI main window of a painting program and holds the state its other forms reach
 * through the static parentWindow. Main shows a splash screen and runs the form; the constructor
 * sets parentWindow, wraps the agent control and builds paths and helper objects; Load prepares
 * the drawing and temp folders and applies saved user settings. Each command handler first checks
 * isHelp: in help mode a click goes to CallHelp, which explains the command by its index in
 * c1CommandHolder1.Commands. Otherwise the command acts on the active ChildForm. The 32 palette
 * swatches in radioColorArray feed the chosen color into cp, the child, ts and the settings object
 * us. Closing saves us and removes temporary copies.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using AgentObjects;
using AxAgentObjects;
using C1.Win.C1Command;

namespace PainterBeta
{
	/// <summary>
	/// Summary description for ParentForm.
	/// </summary>
	public class ParentForm : System.Windows.Forms.Form
	{
		#region member variables
		/// <summary>
		/// At most six canvases may be open. TooManyChildren refuses a new one at this count, and
		/// OpenFiles uses it to work out how many selected files still fit.
		/// </summary>
		private const int numChildrenAllowed = 6;
		public System.Collections.ArrayList deleteList;
		private DateTime m_dt;
		/// <summary>
		/// Built in ParentSetUp as b1..b16 followed by c1..c16. Saved settings store a swatch by
		/// its index here (SelectedRadio) and store colors in the same order (backColor[i]), so
		/// reordering the array remaps existing saved settings.
		/// </summary>
		public RadioButton[] radioColorArray;
		/// <summary>
		/// isPaste is set by the copy command and cleared by SetDrawingShapes or a cancelled paste.
		/// isHelp is toggled by the help bar button. LastChildClosing, once set by OpenNewChild,
		/// makes ParentForm_MdiChildActivate skip its updates. isTransparent is set by GetUserInput
		/// and reset by every CreateFileFromNewBmp call.
		/// </summary>
		public bool isPaste = false, isHelp = false, LastChildClosing = false, isTransparent = false;
		/// <summary>
		/// copyFileName is the temp path written by SaveCopyForPaste. It is deleted when the paste
		/// is cancelled or when drawing tools are next chosen.
		/// </summary>
		public string copyFileName, wavPath, autodestructWav, applauseWav, clapWav, explodeWav;
		/// <summary>
		/// The current drawing color. It is pushed into ts before the tool dialog opens and updated
		/// by palette clicks and alpha changes.
		/// </summary>
		private System.Drawing.Color childColor;
		private AssistMom am;
		public RadioButton selectedRadio;
		private MenuHandler mh;
		private ColorPalette cp;
		private UserSettings us;
		private ToolSettings ts;
		private about ab;
		private Message msg;
		private ImportImage importer;
		private BgColorTransparency bt;
		private ImageProperties imgProp;
		public System.Drawing.Size monitorSize;
		/// <summary>
		/// Assigned in the constructor. Other forms and the Peedy wrapper methods call through it,
		/// so it must not be used before a ParentForm exists.
		/// </summary>
		public static ParentForm parentWindow;
		/// <summary>
		/// Set in ParentSetUp from the application base directory. myDrawingsPath and
		/// tempFolderPath end with a directory separator, so a file name can be appended directly.
		/// </summary>
		public static string appPath, myDrawingsPath, tempFolderPath;
		private System.ComponentModel.IContainer components;
		private StatusBar statusBarMain;
		/// <summary>
		/// The count returned by us.CheckNewDrawings, passed to NewDrawingDlg each time a new
		/// canvas is requested.
		/// </summary>
		public int newDrawingCount;

		/// <summary>
		/// Reset to 0 in the constructor and increased by one for each canvas NewChild opens.
		/// </summary>
		public static int documentCount = 0;
		public bool menuEnabled;
		private Panel pnlColorPalette;
		private GroupBox groupBoxColorPalette;
		private Label lblSelectedColor;
		private Label lblCustom;
		private Label lblBasic;
		private RadioButton b1;
		private RadioButton b2;
		private RadioButton b3;
		private RadioButton b4;
		private RadioButton b5;
		private RadioButton b6;
		private RadioButton b7;
		private RadioButton b8;
		private RadioButton b9;
		private RadioButton b10;
		private RadioButton b11;
		private RadioButton b12;
		private RadioButton b13;
		private RadioButton b14;
		private RadioButton b15;
		private RadioButton b16;
		private RadioButton c1;
		private RadioButton c2;
		private RadioButton c3;
		private RadioButton c4;
		private RadioButton c5;
		private RadioButton c6;
		private RadioButton c7;
		private RadioButton c8;
		private RadioButton c9;
		private RadioButton c10;
		private RadioButton c11;
		private RadioButton c12;
		private RadioButton c13;
		private RadioButton c14;
		private RadioButton c15;
		private RadioButton c16;
		private Label lblSelectedColorText;
		private Panel panel1;
		private Button btnColorChooser;
		private Label lblAlpha;
		private Label label2;
		private HScrollBar hsAlpha;
		private C1MainMenu c1MainMenu1;
		private C1CommandHolder c1CommandHolder1;
		private C1CommandLink c1CommandLink1;
		private C1CommandMenu menuFile;
		private C1CommandLink c1CommandLink2;
		private C1Command fileNewCanvas;
		private C1CommandLink c1CommandLink3;
		private C1Command fileOpenImage;
		private C1CommandLink c1CommandLink4;
		private C1CommandMenu menuSave;
		private C1CommandLink c1CommandLink5;
		private C1Command saveWork;
		private C1CommandLink c1CommandLink6;
		private C1Command saveDifferent;
		private C1CommandLink c1CommandLink7;
		private C1CommandMenu menuImage;
		private C1CommandLink c1CommandLink8;
		private C1Command imageConversionWizard;
		private C1CommandLink c1CommandLink9;
		private C1CommandMenu menuCanvas;
		private C1CommandLink c1CommandLink10;
		private C1CommandLink c1CommandLink11;
		private C1Command canvasCascade;
		private C1CommandLink c1CommandLink12;
		private C1Command canvasHorizontal;
		private C1CommandLink c1CommandLink13;
		private C1Command canvasVertical;
		private C1CommandLink c1CommandLink14;
		private C1CommandMdiList canvasMdiList;
		private C1CommandDock CommandDock;
		private C1ToolBar fileToolBar;
		private C1CommandLink c1CommandLink15;
		private C1CommandLink c1CommandLink16;
		private C1CommandLink c1CommandLink17;
		private C1CommandLink c1CommandLink18;
		private C1ToolBar editToolBar;
		private C1CommandLink c1CommandLink19;
		private C1CommandLink c1CommandLink20;
		private C1Command editUndo;
		private C1Command editRedo;
		private C1CommandLink c1CommandLink21;
		private C1Command colorPalette;
		private C1ToolBar colorToolBar;
		private C1CommandLink c1CommandLink22;
		private C1CommandMenu menuColors;
		private C1CommandLink c1CommandLink23;
		private C1CommandLink c1CommandLink24;
		private C1Command imageDelete;
		private C1CommandLink c1CommandLink25;
		private C1Command toolBox;
		private C1Command closeWindow;
		private C1CommandLink c1CommandLink29;
		private C1Command imageRotate90;
		private C1CommandLink c1CommandLink30;
		private C1CommandLink c1CommandLink31;
		private C1CommandMenu c1CommandMenu1;
		private C1CommandLink c1CommandLink33;
		private C1Command imageFlipHorizontal;
		private C1CommandLink c1CommandLink34;
		private C1Command imageFlipVertical;
		private C1CommandLink c1CommandLink32;
		private C1Command imageProperties;
		private C1CommandLink c1CommandLink35;
		private C1Command imageResize;
		public NewDrawingDlg ndd;
		private C1CommandLink c1CommandLink36;
		private C1Command filePrint;
		public ResizeImage res;
		private System.Drawing.Printing.PrintDocument printDoc;
		private C1CommandLink c1CommandLink37;
		private C1Command menuImageCrop;
		private C1CommandLink c1CommandLink38;
		private C1Command editCopy;
		private System.Windows.Forms.PrintDialog printDlg;
		private AxAgent parentAgent;
		PasteDlg pastedlg;
		private C1CommandLink c1CommandLink39;
		private C1ToolBar helpToolBar;
		private C1CommandLink c1CommandLink41;
		private C1Command helpBarButton;
		private ImageList imageListIcons;
		private C1Command eraseAllChanges;
		private C1CommandLink c1CommandLink43;
		private System.Windows.Forms.Timer timer1;
		private C1CommandLink c1CommandLink42;
		private C1Command browseImport;
		private FolderBrowserDialog folderBrowserDialog;
		private C1CommandLink c1CommandLink44;
		private C1Command testPeedy;
		private Label lblTransparency;
		private Label lblColorChooser;
		private C1CommandLink c1CommandLink45;
		private C1Command canvasSlideShow;
		private C1CommandLink c1CommandLink46;
		private C1Command colorMatch;
		private C1CommandLink c1CommandLink47;
		private C1CommandLink c1CommandLink48;
		private C1Command drawSelections;
		private C1CommandLink c1CommandLink26;
		private C1Command fontDialog;
		private C1CommandLink c1CommandLink27;
		private C1CommandMenu menuHelp;
		private C1CommandLink c1CommandLink28;
		private C1Command menuAbout;
		private C1CommandLink c1CommandLink40;
		private C1Command menuRegister;
		private AgentPeedy peedy;
		#endregion

		#region Private Properties
		public System.Drawing.Color ChildColor
		{
			get
			{
				return childColor;
			}
			set
			{
				childColor = value;
			}
		}
		/// <summary>
		/// Forwards to cp, which ParentSetUp creates, so this property works only after the
		/// constructor has finished.
		/// </summary>
		public System.Drawing.Color selectedColor1
		{
			get
			{
				return cp.SelectedColor1;
			}
			set
			{
				cp.SelectedColor1 = value;
			}
		}
		/// <summary>
		/// Makes the splash-closing work in ParentForm_Layout run on the first layout pass only.
		/// </summary>
		private bool m_bLayoutCalled = false;

		public string momStatusBar
		{
			get
			{
				return this.statusBarMain.Text;
			}
			set
			{
				this.statusBarMain.Text = value;
			}
		}
		public System.Drawing.Color lblSelectedColorBackColor
		{
			get
			{
				return this.lblSelectedColor.BackColor;
			}
			set
			{
				this.lblSelectedColor.BackColor = value;
			}
		}
		public Int32 hsAlphaValue
		{
			get
			{
				return this.hsAlpha.Value;
			}
			set
			{
				this.hsAlpha.Value = value;
			}
		}
		public String lblAlphaText
		{
			get
			{
				return this.lblAlpha.Text;
			}
			set
			{
				this.lblAlpha.Text = value;
			}
		}

		#endregion
		/// <summary>
		/// When false, the next close request is cancelled and the flag goes back to true, so a
		/// second close proceeds and saves settings.
		/// </summary>
		public bool appClosing = true;

		/// <summary>
		/// The order matters. InitializeComponent creates parentAgent before AgentPeedy wraps it.
		/// parentWindow is set before ParentSetUp, whose helpers may reach it. ParentSetUp reads
		/// designer controls such as the swatches and folderBrowserDialog, so it must run after
		/// InitializeComponent.
		/// </summary>
		public ParentForm()
		{
			documentCount = 0;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PainterBeta.ParentForm.parentWindow = this;
			this.Cursor = Cursors.AppStarting;
			peedy = new AgentPeedy(parentAgent);

			ParentSetUp();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// Designer layout. Commands are added to c1CommandHolder1 in an order that CallHelp and
		/// SetDrawingShapes rely on: toolBox sits at index 18. hsAlpha has Maximum 264 with the
		/// default LargeChange of 10, so scrolling reaches at most 264 - 10 + 1 = 255, a full alpha
		/// byte. The command captioned "Flip Top to Bottom" is wired to imageFlipVertical_Click,
		/// and "Flip Left to Right" to imageFlipHorizontal_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParentForm));
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.pnlColorPalette = new System.Windows.Forms.Panel();
			this.lblTransparency = new System.Windows.Forms.Label();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.hsAlpha = new System.Windows.Forms.HScrollBar();
			this.label2 = new System.Windows.Forms.Label();
			this.lblAlpha = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblColorChooser = new System.Windows.Forms.Label();
			this.btnColorChooser = new System.Windows.Forms.Button();
			this.lblSelectedColorText = new System.Windows.Forms.Label();
			this.lblSelectedColor = new System.Windows.Forms.Label();
			this.groupBoxColorPalette = new System.Windows.Forms.GroupBox();
			this.c16 = new System.Windows.Forms.RadioButton();
			this.c15 = new System.Windows.Forms.RadioButton();
			this.c14 = new System.Windows.Forms.RadioButton();
			this.c13 = new System.Windows.Forms.RadioButton();
			this.c12 = new System.Windows.Forms.RadioButton();
			this.c11 = new System.Windows.Forms.RadioButton();
			this.c10 = new System.Windows.Forms.RadioButton();
			this.c9 = new System.Windows.Forms.RadioButton();
			this.c8 = new System.Windows.Forms.RadioButton();
			this.c7 = new System.Windows.Forms.RadioButton();
			this.c6 = new System.Windows.Forms.RadioButton();
			this.c5 = new System.Windows.Forms.RadioButton();
			this.c4 = new System.Windows.Forms.RadioButton();
			this.c3 = new System.Windows.Forms.RadioButton();
			this.c2 = new System.Windows.Forms.RadioButton();
			this.c1 = new System.Windows.Forms.RadioButton();
			this.b16 = new System.Windows.Forms.RadioButton();
			this.b15 = new System.Windows.Forms.RadioButton();
			this.b14 = new System.Windows.Forms.RadioButton();
			this.b13 = new System.Windows.Forms.RadioButton();
			this.b12 = new System.Windows.Forms.RadioButton();
			this.b11 = new System.Windows.Forms.RadioButton();
			this.b10 = new System.Windows.Forms.RadioButton();
			this.b9 = new System.Windows.Forms.RadioButton();
			this.b8 = new System.Windows.Forms.RadioButton();
			this.b7 = new System.Windows.Forms.RadioButton();
			this.b6 = new System.Windows.Forms.RadioButton();
			this.b5 = new System.Windows.Forms.RadioButton();
			this.b4 = new System.Windows.Forms.RadioButton();
			this.b3 = new System.Windows.Forms.RadioButton();
			this.b2 = new System.Windows.Forms.RadioButton();
			this.b1 = new System.Windows.Forms.RadioButton();
			this.lblBasic = new System.Windows.Forms.Label();
			this.lblCustom = new System.Windows.Forms.Label();
			this.c1MainMenu1 = new C1.Win.C1Command.C1MainMenu();
			this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
			this.menuFile = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
			this.fileNewCanvas = new C1.Win.C1Command.C1Command();
			this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
			this.fileOpenImage = new C1.Win.C1Command.C1Command();
			this.c1CommandLink42 = new C1.Win.C1Command.C1CommandLink();
			this.browseImport = new C1.Win.C1Command.C1Command();
			this.c1CommandLink36 = new C1.Win.C1Command.C1CommandLink();
			this.filePrint = new C1.Win.C1Command.C1Command();
			this.menuSave = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
			this.saveWork = new C1.Win.C1Command.C1Command();
			this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
			this.saveDifferent = new C1.Win.C1Command.C1Command();
			this.menuImage = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink8 = new C1.Win.C1Command.C1CommandLink();
			this.imageConversionWizard = new C1.Win.C1Command.C1Command();
			this.c1CommandLink24 = new C1.Win.C1Command.C1CommandLink();
			this.imageDelete = new C1.Win.C1Command.C1Command();
			this.c1CommandLink30 = new C1.Win.C1Command.C1CommandLink();
			this.imageRotate90 = new C1.Win.C1Command.C1Command();
			this.c1CommandLink35 = new C1.Win.C1Command.C1CommandLink();
			this.imageResize = new C1.Win.C1Command.C1Command();
			this.c1CommandLink31 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandMenu1 = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink33 = new C1.Win.C1Command.C1CommandLink();
			this.imageFlipHorizontal = new C1.Win.C1Command.C1Command();
			this.c1CommandLink34 = new C1.Win.C1Command.C1CommandLink();
			this.imageFlipVertical = new C1.Win.C1Command.C1Command();
			this.c1CommandLink37 = new C1.Win.C1Command.C1CommandLink();
			this.menuImageCrop = new C1.Win.C1Command.C1Command();
			this.c1CommandLink39 = new C1.Win.C1Command.C1CommandLink();
			this.editCopy = new C1.Win.C1Command.C1Command();
			this.c1CommandLink32 = new C1.Win.C1Command.C1CommandLink();
			this.imageProperties = new C1.Win.C1Command.C1Command();
			this.menuCanvas = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink10 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink11 = new C1.Win.C1Command.C1CommandLink();
			this.canvasCascade = new C1.Win.C1Command.C1Command();
			this.c1CommandLink12 = new C1.Win.C1Command.C1CommandLink();
			this.canvasHorizontal = new C1.Win.C1Command.C1Command();
			this.c1CommandLink13 = new C1.Win.C1Command.C1CommandLink();
			this.canvasVertical = new C1.Win.C1Command.C1Command();
			this.c1CommandLink45 = new C1.Win.C1Command.C1CommandLink();
			this.canvasSlideShow = new C1.Win.C1Command.C1Command();
			this.c1CommandLink29 = new C1.Win.C1Command.C1CommandLink();
			this.closeWindow = new C1.Win.C1Command.C1Command();
			this.c1CommandLink14 = new C1.Win.C1Command.C1CommandLink();
			this.canvasMdiList = new C1.Win.C1Command.C1CommandMdiList();
			this.editUndo = new C1.Win.C1Command.C1Command();
			this.editRedo = new C1.Win.C1Command.C1Command();
			this.colorPalette = new C1.Win.C1Command.C1Command();
			this.menuColors = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink23 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink46 = new C1.Win.C1Command.C1CommandLink();
			this.colorMatch = new C1.Win.C1Command.C1Command();
			this.toolBox = new C1.Win.C1Command.C1Command();
			this.drawSelections = new C1.Win.C1Command.C1Command();
			this.helpBarButton = new C1.Win.C1Command.C1Command();
			this.eraseAllChanges = new C1.Win.C1Command.C1Command();
			this.testPeedy = new C1.Win.C1Command.C1Command();
			this.fontDialog = new C1.Win.C1Command.C1Command();
			this.menuHelp = new C1.Win.C1Command.C1CommandMenu();
			this.c1CommandLink28 = new C1.Win.C1Command.C1CommandLink();
			this.menuAbout = new C1.Win.C1Command.C1Command();
			this.c1CommandLink40 = new C1.Win.C1Command.C1CommandLink();
			this.menuRegister = new C1.Win.C1Command.C1Command();
			this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink7 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink9 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink22 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink27 = new C1.Win.C1Command.C1CommandLink();
			this.CommandDock = new C1.Win.C1Command.C1CommandDock();
			this.helpToolBar = new C1.Win.C1Command.C1ToolBar();
			this.c1CommandLink41 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink44 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink26 = new C1.Win.C1Command.C1CommandLink();
			this.colorToolBar = new C1.Win.C1Command.C1ToolBar();
			this.c1CommandLink21 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink25 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink48 = new C1.Win.C1Command.C1CommandLink();
			this.editToolBar = new C1.Win.C1Command.C1ToolBar();
			this.c1CommandLink43 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink19 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink20 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink38 = new C1.Win.C1Command.C1CommandLink();
			this.fileToolBar = new C1.Win.C1Command.C1ToolBar();
			this.c1CommandLink15 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink16 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink17 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink18 = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLink47 = new C1.Win.C1Command.C1CommandLink();
			this.parentAgent = new AxAgentObjects.AxAgent();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.pnlColorPalette.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBoxColorPalette.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CommandDock)).BeginInit();
			this.CommandDock.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parentAgent)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBarMain
			// 
			this.statusBarMain.Location = new System.Drawing.Point(0, 528);
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.Size = new System.Drawing.Size(680, 22);
			this.statusBarMain.TabIndex = 1;
			this.statusBarMain.Text = "Use File - New Canvas or Open an Image to begin";
			// 
			// pnlColorPalette
			// 
			this.pnlColorPalette.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlColorPalette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColorPalette.Controls.Add(this.lblTransparency);
			this.pnlColorPalette.Controls.Add(this.hsAlpha);
			this.pnlColorPalette.Controls.Add(this.label2);
			this.pnlColorPalette.Controls.Add(this.lblAlpha);
			this.pnlColorPalette.Controls.Add(this.panel1);
			this.pnlColorPalette.Controls.Add(this.lblSelectedColorText);
			this.pnlColorPalette.Controls.Add(this.lblSelectedColor);
			this.pnlColorPalette.Controls.Add(this.groupBoxColorPalette);
			this.pnlColorPalette.Location = new System.Drawing.Point(480, 56);
			this.pnlColorPalette.Name = "pnlColorPalette";
			this.pnlColorPalette.Size = new System.Drawing.Size(176, 448);
			this.pnlColorPalette.TabIndex = 7;
			// 
			// lblTransparency
			// 
			this.lblTransparency.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTransparency.ImageList = this.imageListIcons;
			this.lblTransparency.Location = new System.Drawing.Point(40, 416);
			this.lblTransparency.Name = "lblTransparency";
			this.lblTransparency.Size = new System.Drawing.Size(112, 23);
			this.lblTransparency.TabIndex = 7;
			this.lblTransparency.Text = "Transparency";
			this.lblTransparency.Click += new System.EventHandler(this.lblTransparency_Click);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// hsAlpha
			// 
			this.hsAlpha.Location = new System.Drawing.Point(8, 392);
			this.hsAlpha.Maximum = 264;
			this.hsAlpha.Name = "hsAlpha";
			this.hsAlpha.Size = new System.Drawing.Size(160, 17);
			this.hsAlpha.TabIndex = 6;
			this.hsAlpha.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsAlpha_Scroll);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 376);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Alpha Value:";
			// 
			// lblAlpha
			// 
			this.lblAlpha.Location = new System.Drawing.Point(112, 376);
			this.lblAlpha.Name = "lblAlpha";
			this.lblAlpha.Size = new System.Drawing.Size(48, 16);
			this.lblAlpha.TabIndex = 4;
			this.lblAlpha.Text = "255";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblColorChooser);
			this.panel1.Controls.Add(this.btnColorChooser);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(160, 72);
			this.panel1.TabIndex = 3;
			// 
			// lblColorChooser
			// 
			this.lblColorChooser.Location = new System.Drawing.Point(8, 8);
			this.lblColorChooser.Name = "lblColorChooser";
			this.lblColorChooser.Size = new System.Drawing.Size(144, 32);
			this.lblColorChooser.TabIndex = 1;
			this.lblColorChooser.Text = "Select a color to use or change";
			this.lblColorChooser.Click += new System.EventHandler(this.lblColorChooser_Click);
			// 
			// btnColorChooser
			// 
			this.btnColorChooser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnColorChooser.ImageList = this.imageListIcons;
			this.btnColorChooser.Location = new System.Drawing.Point(24, 41);
			this.btnColorChooser.Name = "btnColorChooser";
			this.btnColorChooser.Size = new System.Drawing.Size(104, 24);
			this.btnColorChooser.TabIndex = 0;
			this.btnColorChooser.Text = "Color Chooser";
			this.btnColorChooser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnColorChooser.Click += new System.EventHandler(this.btnColorChooser_Click);
			// 
			// lblSelectedColorText
			// 
			this.lblSelectedColorText.Location = new System.Drawing.Point(48, 328);
			this.lblSelectedColorText.Name = "lblSelectedColorText";
			this.lblSelectedColorText.Size = new System.Drawing.Size(80, 16);
			this.lblSelectedColorText.TabIndex = 2;
			this.lblSelectedColorText.Text = "Selected Color";
			// 
			// lblSelectedColor
			// 
			this.lblSelectedColor.BackColor = System.Drawing.Color.White;
			this.lblSelectedColor.ForeColor = System.Drawing.Color.White;
			this.lblSelectedColor.Location = new System.Drawing.Point(8, 344);
			this.lblSelectedColor.Name = "lblSelectedColor";
			this.lblSelectedColor.Size = new System.Drawing.Size(160, 32);
			this.lblSelectedColor.TabIndex = 1;
			this.lblSelectedColor.Text = "Can You See Me Now?";
			this.lblSelectedColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBoxColorPalette
			// 
			this.groupBoxColorPalette.Controls.Add(this.c16);
			this.groupBoxColorPalette.Controls.Add(this.c15);
			this.groupBoxColorPalette.Controls.Add(this.c14);
			this.groupBoxColorPalette.Controls.Add(this.c13);
			this.groupBoxColorPalette.Controls.Add(this.c12);
			this.groupBoxColorPalette.Controls.Add(this.c11);
			this.groupBoxColorPalette.Controls.Add(this.c10);
			this.groupBoxColorPalette.Controls.Add(this.c9);
			this.groupBoxColorPalette.Controls.Add(this.c8);
			this.groupBoxColorPalette.Controls.Add(this.c7);
			this.groupBoxColorPalette.Controls.Add(this.c6);
			this.groupBoxColorPalette.Controls.Add(this.c5);
			this.groupBoxColorPalette.Controls.Add(this.c4);
			this.groupBoxColorPalette.Controls.Add(this.c3);
			this.groupBoxColorPalette.Controls.Add(this.c2);
			this.groupBoxColorPalette.Controls.Add(this.c1);
			this.groupBoxColorPalette.Controls.Add(this.b16);
			this.groupBoxColorPalette.Controls.Add(this.b15);
			this.groupBoxColorPalette.Controls.Add(this.b14);
			this.groupBoxColorPalette.Controls.Add(this.b13);
			this.groupBoxColorPalette.Controls.Add(this.b12);
			this.groupBoxColorPalette.Controls.Add(this.b11);
			this.groupBoxColorPalette.Controls.Add(this.b10);
			this.groupBoxColorPalette.Controls.Add(this.b9);
			this.groupBoxColorPalette.Controls.Add(this.b8);
			this.groupBoxColorPalette.Controls.Add(this.b7);
			this.groupBoxColorPalette.Controls.Add(this.b6);
			this.groupBoxColorPalette.Controls.Add(this.b5);
			this.groupBoxColorPalette.Controls.Add(this.b4);
			this.groupBoxColorPalette.Controls.Add(this.b3);
			this.groupBoxColorPalette.Controls.Add(this.b2);
			this.groupBoxColorPalette.Controls.Add(this.b1);
			this.groupBoxColorPalette.Controls.Add(this.lblBasic);
			this.groupBoxColorPalette.Controls.Add(this.lblCustom);
			this.groupBoxColorPalette.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxColorPalette.Location = new System.Drawing.Point(8, 80);
			this.groupBoxColorPalette.Name = "groupBoxColorPalette";
			this.groupBoxColorPalette.Size = new System.Drawing.Size(160, 248);
			this.groupBoxColorPalette.TabIndex = 0;
			this.groupBoxColorPalette.TabStop = false;
			// 
			// c16
			// 
			this.c16.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c16.Appearance = System.Windows.Forms.Appearance.Button;
			this.c16.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.c16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c16.Location = new System.Drawing.Point(40, 216);
			this.c16.Name = "c16";
			this.c16.Size = new System.Drawing.Size(18, 18);
			this.c16.TabIndex = 33;
			this.c16.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c15
			// 
			this.c15.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c15.Appearance = System.Windows.Forms.Appearance.Button;
			this.c15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.c15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c15.Location = new System.Drawing.Point(64, 216);
			this.c15.Name = "c15";
			this.c15.Size = new System.Drawing.Size(18, 18);
			this.c15.TabIndex = 32;
			this.c15.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c14
			// 
			this.c14.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c14.Appearance = System.Windows.Forms.Appearance.Button;
			this.c14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.c14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c14.Location = new System.Drawing.Point(40, 192);
			this.c14.Name = "c14";
			this.c14.Size = new System.Drawing.Size(18, 18);
			this.c14.TabIndex = 31;
			this.c14.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c13
			// 
			this.c13.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c13.Appearance = System.Windows.Forms.Appearance.Button;
			this.c13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.c13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c13.Location = new System.Drawing.Point(64, 192);
			this.c13.Name = "c13";
			this.c13.Size = new System.Drawing.Size(18, 18);
			this.c13.TabIndex = 30;
			this.c13.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c12
			// 
			this.c12.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c12.Appearance = System.Windows.Forms.Appearance.Button;
			this.c12.BackColor = System.Drawing.Color.Lime;
			this.c12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c12.Location = new System.Drawing.Point(40, 168);
			this.c12.Name = "c12";
			this.c12.Size = new System.Drawing.Size(18, 18);
			this.c12.TabIndex = 29;
			this.c12.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c11
			// 
			this.c11.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c11.Appearance = System.Windows.Forms.Appearance.Button;
			this.c11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.c11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c11.Location = new System.Drawing.Point(64, 168);
			this.c11.Name = "c11";
			this.c11.Size = new System.Drawing.Size(18, 18);
			this.c11.TabIndex = 28;
			this.c11.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c10
			// 
			this.c10.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c10.Appearance = System.Windows.Forms.Appearance.Button;
			this.c10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.c10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c10.Location = new System.Drawing.Point(40, 144);
			this.c10.Name = "c10";
			this.c10.Size = new System.Drawing.Size(18, 18);
			this.c10.TabIndex = 27;
			this.c10.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c9
			// 
			this.c9.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c9.Appearance = System.Windows.Forms.Appearance.Button;
			this.c9.BackColor = System.Drawing.Color.Olive;
			this.c9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c9.Location = new System.Drawing.Point(64, 144);
			this.c9.Name = "c9";
			this.c9.Size = new System.Drawing.Size(18, 18);
			this.c9.TabIndex = 26;
			this.c9.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c8
			// 
			this.c8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c8.Appearance = System.Windows.Forms.Appearance.Button;
			this.c8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.c8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c8.Location = new System.Drawing.Point(40, 120);
			this.c8.Name = "c8";
			this.c8.Size = new System.Drawing.Size(18, 18);
			this.c8.TabIndex = 25;
			this.c8.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c7
			// 
			this.c7.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c7.Appearance = System.Windows.Forms.Appearance.Button;
			this.c7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.c7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c7.Location = new System.Drawing.Point(64, 120);
			this.c7.Name = "c7";
			this.c7.Size = new System.Drawing.Size(18, 18);
			this.c7.TabIndex = 24;
			this.c7.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c6
			// 
			this.c6.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c6.Appearance = System.Windows.Forms.Appearance.Button;
			this.c6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.c6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c6.Location = new System.Drawing.Point(40, 96);
			this.c6.Name = "c6";
			this.c6.Size = new System.Drawing.Size(18, 18);
			this.c6.TabIndex = 23;
			this.c6.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c5
			// 
			this.c5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c5.Appearance = System.Windows.Forms.Appearance.Button;
			this.c5.BackColor = System.Drawing.Color.Teal;
			this.c5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c5.Location = new System.Drawing.Point(64, 96);
			this.c5.Name = "c5";
			this.c5.Size = new System.Drawing.Size(18, 18);
			this.c5.TabIndex = 22;
			this.c5.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c4
			// 
			this.c4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c4.Appearance = System.Windows.Forms.Appearance.Button;
			this.c4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.c4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c4.Location = new System.Drawing.Point(40, 72);
			this.c4.Name = "c4";
			this.c4.Size = new System.Drawing.Size(18, 18);
			this.c4.TabIndex = 21;
			this.c4.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c3
			// 
			this.c3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c3.Appearance = System.Windows.Forms.Appearance.Button;
			this.c3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.c3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c3.Location = new System.Drawing.Point(64, 72);
			this.c3.Name = "c3";
			this.c3.Size = new System.Drawing.Size(18, 18);
			this.c3.TabIndex = 20;
			this.c3.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c2
			// 
			this.c2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c2.Appearance = System.Windows.Forms.Appearance.Button;
			this.c2.BackColor = System.Drawing.Color.Maroon;
			this.c2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c2.Location = new System.Drawing.Point(40, 48);
			this.c2.Name = "c2";
			this.c2.Size = new System.Drawing.Size(18, 18);
			this.c2.TabIndex = 19;
			this.c2.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// c1
			// 
			this.c1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.c1.Appearance = System.Windows.Forms.Appearance.Button;
			this.c1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.c1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c1.Location = new System.Drawing.Point(64, 48);
			this.c1.Name = "c1";
			this.c1.Size = new System.Drawing.Size(18, 18);
			this.c1.TabIndex = 18;
			this.c1.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b16
			// 
			this.b16.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b16.Appearance = System.Windows.Forms.Appearance.Button;
			this.b16.BackColor = System.Drawing.Color.Black;
			this.b16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b16.Location = new System.Drawing.Point(112, 216);
			this.b16.Name = "b16";
			this.b16.Size = new System.Drawing.Size(18, 18);
			this.b16.TabIndex = 17;
			this.b16.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b15
			// 
			this.b15.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b15.Appearance = System.Windows.Forms.Appearance.Button;
			this.b15.BackColor = System.Drawing.Color.White;
			this.b15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b15.Location = new System.Drawing.Point(88, 216);
			this.b15.Name = "b15";
			this.b15.Size = new System.Drawing.Size(18, 18);
			this.b15.TabIndex = 16;
			this.b15.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b14
			// 
			this.b14.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b14.Appearance = System.Windows.Forms.Appearance.Button;
			this.b14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.b14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b14.Location = new System.Drawing.Point(112, 192);
			this.b14.Name = "b14";
			this.b14.Size = new System.Drawing.Size(18, 18);
			this.b14.TabIndex = 15;
			this.b14.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b13
			// 
			this.b13.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b13.Appearance = System.Windows.Forms.Appearance.Button;
			this.b13.BackColor = System.Drawing.Color.Gray;
			this.b13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b13.Location = new System.Drawing.Point(88, 192);
			this.b13.Name = "b13";
			this.b13.Size = new System.Drawing.Size(18, 18);
			this.b13.TabIndex = 14;
			this.b13.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b12
			// 
			this.b12.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b12.Appearance = System.Windows.Forms.Appearance.Button;
			this.b12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.b12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b12.Location = new System.Drawing.Point(112, 168);
			this.b12.Name = "b12";
			this.b12.Size = new System.Drawing.Size(18, 18);
			this.b12.TabIndex = 13;
			this.b12.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b11
			// 
			this.b11.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b11.Appearance = System.Windows.Forms.Appearance.Button;
			this.b11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.b11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b11.Location = new System.Drawing.Point(88, 168);
			this.b11.Name = "b11";
			this.b11.Size = new System.Drawing.Size(18, 18);
			this.b11.TabIndex = 12;
			this.b11.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b10
			// 
			this.b10.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b10.Appearance = System.Windows.Forms.Appearance.Button;
			this.b10.BackColor = System.Drawing.Color.Navy;
			this.b10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b10.Location = new System.Drawing.Point(112, 144);
			this.b10.Name = "b10";
			this.b10.Size = new System.Drawing.Size(18, 18);
			this.b10.TabIndex = 11;
			this.b10.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b9
			// 
			this.b9.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b9.Appearance = System.Windows.Forms.Appearance.Button;
			this.b9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.b9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b9.Location = new System.Drawing.Point(88, 144);
			this.b9.Name = "b9";
			this.b9.Size = new System.Drawing.Size(18, 18);
			this.b9.TabIndex = 10;
			this.b9.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b8
			// 
			this.b8.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b8.Appearance = System.Windows.Forms.Appearance.Button;
			this.b8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.b8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b8.Location = new System.Drawing.Point(112, 120);
			this.b8.Name = "b8";
			this.b8.Size = new System.Drawing.Size(18, 18);
			this.b8.TabIndex = 9;
			this.b8.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b7
			// 
			this.b7.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b7.Appearance = System.Windows.Forms.Appearance.Button;
			this.b7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.b7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b7.Location = new System.Drawing.Point(88, 120);
			this.b7.Name = "b7";
			this.b7.Size = new System.Drawing.Size(18, 18);
			this.b7.TabIndex = 8;
			this.b7.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b6
			// 
			this.b6.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b6.Appearance = System.Windows.Forms.Appearance.Button;
			this.b6.BackColor = System.Drawing.Color.Magenta;
			this.b6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b6.Location = new System.Drawing.Point(112, 96);
			this.b6.Name = "b6";
			this.b6.Size = new System.Drawing.Size(18, 18);
			this.b6.TabIndex = 7;
			this.b6.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b5
			// 
			this.b5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b5.Appearance = System.Windows.Forms.Appearance.Button;
			this.b5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.b5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b5.Location = new System.Drawing.Point(88, 96);
			this.b5.Name = "b5";
			this.b5.Size = new System.Drawing.Size(18, 18);
			this.b5.TabIndex = 6;
			this.b5.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b4
			// 
			this.b4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b4.Appearance = System.Windows.Forms.Appearance.Button;
			this.b4.BackColor = System.Drawing.Color.Yellow;
			this.b4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b4.Location = new System.Drawing.Point(112, 72);
			this.b4.Name = "b4";
			this.b4.Size = new System.Drawing.Size(18, 18);
			this.b4.TabIndex = 5;
			this.b4.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b3
			// 
			this.b3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b3.Appearance = System.Windows.Forms.Appearance.Button;
			this.b3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.b3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b3.Location = new System.Drawing.Point(88, 72);
			this.b3.Name = "b3";
			this.b3.Size = new System.Drawing.Size(18, 18);
			this.b3.TabIndex = 4;
			this.b3.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b2
			// 
			this.b2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b2.Appearance = System.Windows.Forms.Appearance.Button;
			this.b2.BackColor = System.Drawing.Color.Blue;
			this.b2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b2.Location = new System.Drawing.Point(112, 48);
			this.b2.Name = "b2";
			this.b2.Size = new System.Drawing.Size(18, 18);
			this.b2.TabIndex = 3;
			this.b2.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// b1
			// 
			this.b1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.b1.Appearance = System.Windows.Forms.Appearance.Button;
			this.b1.BackColor = System.Drawing.Color.Red;
			this.b1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.b1.Location = new System.Drawing.Point(88, 48);
			this.b1.Name = "b1";
			this.b1.Size = new System.Drawing.Size(18, 18);
			this.b1.TabIndex = 2;
			this.b1.Click += new System.EventHandler(this.colorPaletteClick);
			// 
			// lblBasic
			// 
			this.lblBasic.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblBasic.Location = new System.Drawing.Point(96, 24);
			this.lblBasic.Name = "lblBasic";
			this.lblBasic.Size = new System.Drawing.Size(40, 16);
			this.lblBasic.TabIndex = 1;
			this.lblBasic.Text = "Basic";
			// 
			// lblCustom
			// 
			this.lblCustom.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblCustom.Location = new System.Drawing.Point(40, 24);
			this.lblCustom.Name = "lblCustom";
			this.lblCustom.Size = new System.Drawing.Size(56, 16);
			this.lblCustom.TabIndex = 0;
			this.lblCustom.Text = "Custom";
			// 
			// c1MainMenu1
			// 
			this.c1MainMenu1.CommandHolder = this.c1CommandHolder1;
			this.c1MainMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1,
            this.c1CommandLink4,
            this.c1CommandLink7,
            this.c1CommandLink9,
            this.c1CommandLink22,
            this.c1CommandLink27});
			this.c1MainMenu1.Cursor = System.Windows.Forms.Cursors.Default;
			this.c1MainMenu1.Dock = System.Windows.Forms.DockStyle.Top;
			this.c1MainMenu1.Location = new System.Drawing.Point(0, 0);
			this.c1MainMenu1.Name = "c1MainMenu1";
			this.c1MainMenu1.Size = new System.Drawing.Size(680, 22);
			this.c1MainMenu1.Text = "c1MainMenu1";
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.Commands.AddRange(new C1.Win.C1Command.CommandBase[] {
            this.menuFile,
            this.fileNewCanvas,
            this.fileOpenImage,
            this.menuSave,
            this.saveWork,
            this.saveDifferent,
            this.menuImage,
            this.imageConversionWizard,
            this.menuCanvas,
            this.canvasCascade,
            this.canvasHorizontal,
            this.canvasVertical,
            this.canvasMdiList,
            this.editUndo,
            this.editRedo,
            this.colorPalette,
            this.menuColors,
            this.imageDelete,
            this.toolBox,
            this.drawSelections,
            this.canvasSlideShow,
            this.colorMatch,
            this.closeWindow,
            this.imageRotate90,
            this.c1CommandMenu1,
            this.imageFlipHorizontal,
            this.imageFlipVertical,
            this.imageProperties,
            this.imageResize,
            this.filePrint,
            this.menuImageCrop,
            this.editCopy,
            this.helpBarButton,
            this.eraseAllChanges,
            this.browseImport,
            this.testPeedy,
            this.fontDialog,
            this.menuHelp,
            this.menuAbout,
            this.menuRegister});
			this.c1CommandHolder1.ImageList = this.imageListIcons;
			this.c1CommandHolder1.Owner = this;
			// 
			// menuFile
			// 
			this.menuFile.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2,
            this.c1CommandLink3,
            this.c1CommandLink42,
            this.c1CommandLink36});
			this.menuFile.Name = "menuFile";
			this.menuFile.Text = "&File";
			// 
			// c1CommandLink2
			// 
			this.c1CommandLink2.Command = this.fileNewCanvas;
			// 
			// fileNewCanvas
			// 
			this.fileNewCanvas.ImageIndex = 42;
			this.fileNewCanvas.Name = "fileNewCanvas";
			this.fileNewCanvas.ShowTextAsToolTip = false;
			this.fileNewCanvas.Text = "&New Canvas";
			this.fileNewCanvas.ToolTipText = "Open a new canvas to draw on";
			this.fileNewCanvas.Click += new C1.Win.C1Command.ClickEventHandler(this.fileNewCanvas_Click);
			// 
			// c1CommandLink3
			// 
			this.c1CommandLink3.Command = this.fileOpenImage;
			// 
			// fileOpenImage
			// 
			this.fileOpenImage.ImageIndex = 13;
			this.fileOpenImage.Name = "fileOpenImage";
			this.fileOpenImage.ShowTextAsToolTip = false;
			this.fileOpenImage.Text = "&Open An Image";
			this.fileOpenImage.ToolTipText = "Open a photo, drawing or image";
			this.fileOpenImage.Click += new C1.Win.C1Command.ClickEventHandler(this.fileOpenImage_Click);
			// 
			// c1CommandLink42
			// 
			this.c1CommandLink42.Command = this.browseImport;
			this.c1CommandLink42.Delimiter = true;
			// 
			// browseImport
			// 
			this.browseImport.ImageIndex = 40;
			this.browseImport.Name = "browseImport";
			this.browseImport.Text = "Browse and Import Images";
			this.browseImport.Click += new C1.Win.C1Command.ClickEventHandler(this.browseImport_Click);
			// 
			// c1CommandLink36
			// 
			this.c1CommandLink36.Command = this.filePrint;
			this.c1CommandLink36.Delimiter = true;
			// 
			// filePrint
			// 
			this.filePrint.ImageIndex = 15;
			this.filePrint.Name = "filePrint";
			this.filePrint.ShowTextAsToolTip = false;
			this.filePrint.Text = "Print";
			this.filePrint.ToolTipText = "Print a copy of this image";
			this.filePrint.Click += new C1.Win.C1Command.ClickEventHandler(this.filePrint_Click);
			// 
			// menuSave
			// 
			this.menuSave.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink5,
            this.c1CommandLink6});
			this.menuSave.Name = "menuSave";
			this.menuSave.Text = "Sa&ve";
			// 
			// c1CommandLink5
			// 
			this.c1CommandLink5.Command = this.saveWork;
			// 
			// saveWork
			// 
			this.saveWork.ImageIndex = 18;
			this.saveWork.Name = "saveWork";
			this.saveWork.ShowTextAsToolTip = false;
			this.saveWork.Text = "&Save Your Present Work";
			this.saveWork.ToolTipText = "Save the changes you have made on this drawing";
			this.saveWork.Click += new C1.Win.C1Command.ClickEventHandler(this.saveWork_Click);
			// 
			// c1CommandLink6
			// 
			this.c1CommandLink6.Command = this.saveDifferent;
			// 
			// saveDifferent
			// 
			this.saveDifferent.ImageIndex = 19;
			this.saveDifferent.Name = "saveDifferent";
			this.saveDifferent.ShowTextAsToolTip = false;
			this.saveDifferent.Text = "Save As &Different Name";
			this.saveDifferent.ToolTipText = "Copy this drawing with a different name.";
			this.saveDifferent.Click += new C1.Win.C1Command.ClickEventHandler(this.saveDifferent_Click);
			// 
			// menuImage
			// 
			this.menuImage.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink8,
            this.c1CommandLink24,
            this.c1CommandLink30,
            this.c1CommandLink35,
            this.c1CommandLink31,
            this.c1CommandLink37,
            this.c1CommandLink39,
            this.c1CommandLink32});
			this.menuImage.Name = "menuImage";
			this.menuImage.Text = "&Image";
			// 
			// c1CommandLink8
			// 
			this.c1CommandLink8.Command = this.imageConversionWizard;
			// 
			// imageConversionWizard
			// 
			this.imageConversionWizard.ImageIndex = 25;
			this.imageConversionWizard.Name = "imageConversionWizard";
			this.imageConversionWizard.Text = "Conversion &Wizard";
			this.imageConversionWizard.Click += new C1.Win.C1Command.ClickEventHandler(this.imageConversionWizard_Click);
			// 
			// c1CommandLink24
			// 
			this.c1CommandLink24.Command = this.imageDelete;
			// 
			// imageDelete
			// 
			this.imageDelete.ImageIndex = 41;
			this.imageDelete.Name = "imageDelete";
			this.imageDelete.Text = "Delete This Drawing";
			this.imageDelete.Click += new C1.Win.C1Command.ClickEventHandler(this.imageDelete_Click);
			// 
			// c1CommandLink30
			// 
			this.c1CommandLink30.Command = this.imageRotate90;
			this.c1CommandLink30.Delimiter = true;
			// 
			// imageRotate90
			// 
			this.imageRotate90.ImageIndex = 34;
			this.imageRotate90.Name = "imageRotate90";
			this.imageRotate90.ShowTextAsToolTip = false;
			this.imageRotate90.Text = "Rotate Image";
			this.imageRotate90.ToolTipText = "Rotate image to the right 90 degrees";
			this.imageRotate90.Click += new C1.Win.C1Command.ClickEventHandler(this.imageRotate90_Click);
			// 
			// c1CommandLink35
			// 
			this.c1CommandLink35.Command = this.imageResize;
			// 
			// imageResize
			// 
			this.imageResize.Name = "imageResize";
			this.imageResize.ShowTextAsToolTip = false;
			this.imageResize.Text = "Resize Image";
			this.imageResize.ToolTipText = "Make this image larger or smaller";
			this.imageResize.Click += new C1.Win.C1Command.ClickEventHandler(this.imageResize_Click);
			// 
			// c1CommandLink31
			// 
			this.c1CommandLink31.Command = this.c1CommandMenu1;
			// 
			// c1CommandMenu1
			// 
			this.c1CommandMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink33,
            this.c1CommandLink34});
			this.c1CommandMenu1.Name = "c1CommandMenu1";
			this.c1CommandMenu1.Text = "Flip Image";
			// 
			// c1CommandLink33
			// 
			this.c1CommandLink33.Command = this.imageFlipHorizontal;
			// 
			// imageFlipHorizontal
			// 
			this.imageFlipHorizontal.ImageIndex = 32;
			this.imageFlipHorizontal.Name = "imageFlipHorizontal";
			this.imageFlipHorizontal.ShowTextAsToolTip = false;
			this.imageFlipHorizontal.Text = "Flip Top to Bottom";
			this.imageFlipHorizontal.ToolTipText = "Reverse the image from top to bottom";
			this.imageFlipHorizontal.Click += new C1.Win.C1Command.ClickEventHandler(this.imageFlipVertical_Click);
			// 
			// c1CommandLink34
			// 
			this.c1CommandLink34.Command = this.imageFlipVertical;
			// 
			// imageFlipVertical
			// 
			this.imageFlipVertical.ImageIndex = 31;
			this.imageFlipVertical.Name = "imageFlipVertical";
			this.imageFlipVertical.ShowTextAsToolTip = false;
			this.imageFlipVertical.Text = "Flip Left to Right";
			this.imageFlipVertical.ToolTipText = "Reverse the image from left to right";
			this.imageFlipVertical.Click += new C1.Win.C1Command.ClickEventHandler(this.imageFlipHorizontal_Click);
			// 
			// c1CommandLink37
			// 
			this.c1CommandLink37.Command = this.menuImageCrop;
			this.c1CommandLink37.Delimiter = true;
			// 
			// menuImageCrop
			// 
			this.menuImageCrop.ImageIndex = 9;
			this.menuImageCrop.Name = "menuImageCrop";
			this.menuImageCrop.ShowTextAsToolTip = false;
			this.menuImageCrop.Text = "Crop Image";
			this.menuImageCrop.ToolTipText = "Select and cut a portion of an image";
			this.menuImageCrop.Click += new C1.Win.C1Command.ClickEventHandler(this.menuImageCrop_Click);
			// 
			// c1CommandLink39
			// 
			this.c1CommandLink39.Command = this.editCopy;
			// 
			// editCopy
			// 
			this.editCopy.ImageIndex = 8;
			this.editCopy.Name = "editCopy";
			this.editCopy.ShowTextAsToolTip = false;
			this.editCopy.Text = "Copy Image";
			this.editCopy.ToolTipText = "Copy part of an image to paste on another image";
			this.editCopy.Click += new C1.Win.C1Command.ClickEventHandler(this.editCopy_Click);
			// 
			// c1CommandLink32
			// 
			this.c1CommandLink32.Command = this.imageProperties;
			// 
			// imageProperties
			// 
			this.imageProperties.ImageIndex = 16;
			this.imageProperties.Name = "imageProperties";
			this.imageProperties.ShowTextAsToolTip = false;
			this.imageProperties.Text = "Image Properties";
			this.imageProperties.ToolTipText = "Display as much info as possible about your drawing or photo";
			this.imageProperties.Click += new C1.Win.C1Command.ClickEventHandler(this.imageProperties_Click);
			// 
			// menuCanvas
			// 
			this.menuCanvas.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink10,
            this.c1CommandLink11,
            this.c1CommandLink12,
            this.c1CommandLink13,
            this.c1CommandLink45,
            this.c1CommandLink29,
            this.c1CommandLink14});
			this.menuCanvas.Name = "menuCanvas";
			this.menuCanvas.Text = "&Canvas";
			// 
			// c1CommandLink10
			// 
			this.c1CommandLink10.Command = this.fileNewCanvas;
			// 
			// c1CommandLink11
			// 
			this.c1CommandLink11.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
			this.c1CommandLink11.Command = this.canvasCascade;
			this.c1CommandLink11.Delimiter = true;
			// 
			// canvasCascade
			// 
			this.canvasCascade.ImageIndex = 2;
			this.canvasCascade.Name = "canvasCascade";
			this.canvasCascade.Text = "View as Cascade";
			this.canvasCascade.Click += new C1.Win.C1Command.ClickEventHandler(this.canvasCascade_Click);
			// 
			// c1CommandLink12
			// 
			this.c1CommandLink12.Command = this.canvasHorizontal;
			// 
			// canvasHorizontal
			// 
			this.canvasHorizontal.ImageIndex = 21;
			this.canvasHorizontal.Name = "canvasHorizontal";
			this.canvasHorizontal.Text = "View as Horizontal Tile";
			this.canvasHorizontal.Click += new C1.Win.C1Command.ClickEventHandler(this.canvasHorizontal_Click);
			// 
			// c1CommandLink13
			// 
			this.c1CommandLink13.Command = this.canvasVertical;
			// 
			// canvasVertical
			// 
			this.canvasVertical.ImageIndex = 20;
			this.canvasVertical.Name = "canvasVertical";
			this.canvasVertical.Text = "View as Vertical Tile";
			this.canvasVertical.Click += new C1.Win.C1Command.ClickEventHandler(this.canvasVertical_Click);
			// 
			// c1CommandLink45
			// 
			this.c1CommandLink45.Command = this.canvasSlideShow;
			this.c1CommandLink45.Delimiter = true;
			// 
			// canvasSlideShow
			// 
			this.canvasSlideShow.ImageIndex = 43;
			this.canvasSlideShow.Name = "canvasSlideShow";
			this.canvasSlideShow.ShowTextAsToolTip = false;
			this.canvasSlideShow.Text = "View a Slide Show";
			this.canvasSlideShow.ToolTipText = "Click here to select and view a slide show.";
			this.canvasSlideShow.Click += new C1.Win.C1Command.ClickEventHandler(this.canvasSlideShow_Click);
			// 
			// c1CommandLink29
			// 
			this.c1CommandLink29.Command = this.closeWindow;
			this.c1CommandLink29.Delimiter = true;
			// 
			// closeWindow
			// 
			this.closeWindow.ImageIndex = 11;
			this.closeWindow.Name = "closeWindow";
			this.closeWindow.Text = "Close Window";
			this.closeWindow.Click += new C1.Win.C1Command.ClickEventHandler(this.closeWindow_Click);
			// 
			// c1CommandLink14
			// 
			this.c1CommandLink14.Command = this.canvasMdiList;
			this.c1CommandLink14.Delimiter = true;
			// 
			// canvasMdiList
			// 
			this.canvasMdiList.Name = "canvasMdiList";
			// 
			// editUndo
			// 
			this.editUndo.Enabled = false;
			this.editUndo.ImageIndex = 23;
			this.editUndo.Name = "editUndo";
			this.editUndo.ShowTextAsToolTip = false;
			this.editUndo.Text = "Undo";
			this.editUndo.ToolTipText = "Erase what you just did!";
			this.editUndo.Click += new C1.Win.C1Command.ClickEventHandler(this.editUndo_Click);
			// 
			// editRedo
			// 
			this.editRedo.Enabled = false;
			this.editRedo.ImageIndex = 17;
			this.editRedo.Name = "editRedo";
			this.editRedo.ShowTextAsToolTip = false;
			this.editRedo.Text = "Redo";
			this.editRedo.ToolTipText = "Do again what you just undid with undo!";
			this.editRedo.Click += new C1.Win.C1Command.ClickEventHandler(this.editRedo_Click);
			// 
			// colorPalette
			// 
			this.colorPalette.ImageIndex = 7;
			this.colorPalette.Name = "colorPalette";
			this.colorPalette.ShowTextAsToolTip = false;
			this.colorPalette.Text = "Toggle Color Palette";
			this.colorPalette.ToolTipText = "Show or hide the color palette";
			this.colorPalette.Click += new C1.Win.C1Command.ClickEventHandler(this.colorPalette_Click);
			// 
			// menuColors
			// 
			this.menuColors.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink23,
            this.c1CommandLink46});
			this.menuColors.Name = "menuColors";
			this.menuColors.Text = "Colo&rs";
			// 
			// c1CommandLink23
			// 
			this.c1CommandLink23.Command = this.colorPalette;
			// 
			// c1CommandLink46
			// 
			this.c1CommandLink46.Command = this.colorMatch;
			// 
			// colorMatch
			// 
			this.colorMatch.ImageIndex = 44;
			this.colorMatch.Name = "colorMatch";
			this.colorMatch.ShowTextAsToolTip = false;
			this.colorMatch.Text = "Match A Color";
			this.colorMatch.ToolTipText = "Match a color on your drawing.";
			this.colorMatch.Click += new C1.Win.C1Command.ClickEventHandler(this.colorMatch_Click);
			// 
			// toolBox
			// 
			this.toolBox.ImageIndex = 1;
			this.toolBox.Name = "toolBox";
			this.toolBox.ShowTextAsToolTip = false;
			this.toolBox.Text = "Tool Box";
			this.toolBox.ToolTipText = "Show or hide the tool box and make drawing choices";
			this.toolBox.Click += new C1.Win.C1Command.ClickEventHandler(this.toolBox_Click);
			// 
			// drawSelections
			// 
			this.drawSelections.ImageIndex = 38;
			this.drawSelections.Name = "drawSelections";
			this.drawSelections.Text = "Draw Selections";
			this.drawSelections.ToolTipText = "Select the type of drawing you want to do.";
			this.drawSelections.Click += new C1.Win.C1Command.ClickEventHandler(this.drawSelections_Click);
			// 
			// helpBarButton
			// 
			this.helpBarButton.ImageIndex = 12;
			this.helpBarButton.Name = "helpBarButton";
			this.helpBarButton.ShowTextAsToolTip = false;
			this.helpBarButton.Text = "contextHelp";
			this.helpBarButton.ToolTipText = "Click and then click on the item you want help with";
			this.helpBarButton.Click += new C1.Win.C1Command.ClickEventHandler(this.helpBarButton_Click);
			// 
			// eraseAllChanges
			// 
			this.eraseAllChanges.ImageIndex = 10;
			this.eraseAllChanges.Name = "eraseAllChanges";
			this.eraseAllChanges.ShowTextAsToolTip = false;
			this.eraseAllChanges.ToolTipText = "Erase ALL changes";
			this.eraseAllChanges.Click += new C1.Win.C1Command.ClickEventHandler(this.eraseAllChanges_Click);
			// 
			// testPeedy
			// 
			this.testPeedy.Enabled = false;
			this.testPeedy.Name = "testPeedy";
			this.testPeedy.Text = "Test Peedy";
			this.testPeedy.Visible = false;
			this.testPeedy.Click += new C1.Win.C1Command.ClickEventHandler(this.testPeedy_Click);
			// 
			// fontDialog
			// 
			this.fontDialog.ImageIndex = 45;
			this.fontDialog.Name = "fontDialog";
			this.fontDialog.ShowTextAsToolTip = false;
			this.fontDialog.Text = "Text Font";
			this.fontDialog.ToolTipText = "Add text to your drawing.";
			this.fontDialog.Click += new C1.Win.C1Command.ClickEventHandler(this.fontDialog_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink28,
            this.c1CommandLink40});
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Text = "Help";
			// 
			// c1CommandLink28
			// 
			this.c1CommandLink28.Command = this.menuAbout;
			this.c1CommandLink28.Text = "About GFP";
			// 
			// menuAbout
			// 
			this.menuAbout.Image = ((System.Drawing.Image)(resources.GetObject("menuAbout.Image")));
			this.menuAbout.Name = "menuAbout";
			this.menuAbout.ShowTextAsToolTip = false;
			this.menuAbout.Text = "About GFP";
			this.menuAbout.ToolTipText = "Contains a link to Frequently Asked Questions and Helps";
			this.menuAbout.Click += new C1.Win.C1Command.ClickEventHandler(this.menuAbout_Click);
			// 
			// c1CommandLink40
			// 
			this.c1CommandLink40.Command = this.menuRegister;
			this.c1CommandLink40.Delimiter = true;
			// 
			// menuRegister
			// 
			this.menuRegister.Name = "menuRegister";
			this.menuRegister.Text = "Register GFP";
			this.menuRegister.Click += new C1.Win.C1Command.ClickEventHandler(this.menuRegister_Click);
			// 
			// c1CommandLink1
			// 
			this.c1CommandLink1.Command = this.menuFile;
			// 
			// c1CommandLink4
			// 
			this.c1CommandLink4.Command = this.menuSave;
			// 
			// c1CommandLink7
			// 
			this.c1CommandLink7.Command = this.menuImage;
			// 
			// c1CommandLink9
			// 
			this.c1CommandLink9.Command = this.menuCanvas;
			// 
			// c1CommandLink22
			// 
			this.c1CommandLink22.Command = this.menuColors;
			// 
			// c1CommandLink27
			// 
			this.c1CommandLink27.Command = this.menuHelp;
			// 
			// CommandDock
			// 
			this.CommandDock.Controls.Add(this.helpToolBar);
			this.CommandDock.Controls.Add(this.colorToolBar);
			this.CommandDock.Controls.Add(this.editToolBar);
			this.CommandDock.Controls.Add(this.fileToolBar);
			this.CommandDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.CommandDock.Id = 1;
			this.CommandDock.Location = new System.Drawing.Point(0, 22);
			this.CommandDock.Name = "CommandDock";
			this.CommandDock.Size = new System.Drawing.Size(680, 24);
			// 
			// helpToolBar
			// 
			this.helpToolBar.CommandHolder = this.c1CommandHolder1;
			this.helpToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink41,
            this.c1CommandLink44,
            this.c1CommandLink26});
			this.helpToolBar.Location = new System.Drawing.Point(344, 0);
			this.helpToolBar.Name = "helpToolBar";
			this.helpToolBar.Size = new System.Drawing.Size(110, 24);
			this.helpToolBar.Text = "c1ToolBar1";
			// 
			// c1CommandLink41
			// 
			this.c1CommandLink41.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink41.Command = this.helpBarButton;
			// 
			// c1CommandLink44
			// 
			this.c1CommandLink44.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
			this.c1CommandLink44.Command = this.testPeedy;
			// 
			// c1CommandLink26
			// 
			this.c1CommandLink26.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
			this.c1CommandLink26.Command = this.fontDialog;
			this.c1CommandLink26.Text = "Add Text";
			// 
			// colorToolBar
			// 
			this.colorToolBar.CommandHolder = this.c1CommandHolder1;
			this.colorToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink21,
            this.c1CommandLink25,
            this.c1CommandLink48});
			this.colorToolBar.Location = new System.Drawing.Point(254, 0);
			this.colorToolBar.Name = "colorToolBar";
			this.colorToolBar.Size = new System.Drawing.Size(79, 24);
			this.colorToolBar.Text = "colorToolBar";
			// 
			// c1CommandLink21
			// 
			this.c1CommandLink21.Command = this.colorPalette;
			// 
			// c1CommandLink25
			// 
			this.c1CommandLink25.Command = this.toolBox;
			// 
			// c1CommandLink48
			// 
			this.c1CommandLink48.Command = this.drawSelections;
			// 
			// editToolBar
			// 
			this.editToolBar.CommandHolder = this.c1CommandHolder1;
			this.editToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink43,
            this.c1CommandLink19,
            this.c1CommandLink20,
            this.c1CommandLink38});
			this.editToolBar.Location = new System.Drawing.Point(143, 0);
			this.editToolBar.Name = "editToolBar";
			this.editToolBar.Size = new System.Drawing.Size(111, 24);
			this.editToolBar.Text = "c1ToolBar1";
			// 
			// c1CommandLink43
			// 
			this.c1CommandLink43.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLink43.Command = this.eraseAllChanges;
			// 
			// c1CommandLink19
			// 
			this.c1CommandLink19.Command = this.editUndo;
			this.c1CommandLink19.Delimiter = true;
			// 
			// c1CommandLink20
			// 
			this.c1CommandLink20.Command = this.editRedo;
			// 
			// c1CommandLink38
			// 
			this.c1CommandLink38.Command = this.editCopy;
			this.c1CommandLink38.Delimiter = true;
			// 
			// fileToolBar
			// 
			this.fileToolBar.CommandHolder = this.c1CommandHolder1;
			this.fileToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink15,
            this.c1CommandLink16,
            this.c1CommandLink17,
            this.c1CommandLink18,
            this.c1CommandLink47});
			this.fileToolBar.Location = new System.Drawing.Point(8, 0);
			this.fileToolBar.Name = "fileToolBar";
			this.fileToolBar.Size = new System.Drawing.Size(135, 24);
			this.fileToolBar.Text = "c1ToolBar1";
			// 
			// c1CommandLink15
			// 
			this.c1CommandLink15.Command = this.fileNewCanvas;
			// 
			// c1CommandLink16
			// 
			this.c1CommandLink16.Command = this.fileOpenImage;
			// 
			// c1CommandLink17
			// 
			this.c1CommandLink17.Command = this.saveWork;
			this.c1CommandLink17.Delimiter = true;
			// 
			// c1CommandLink18
			// 
			this.c1CommandLink18.Command = this.saveDifferent;
			// 
			// c1CommandLink47
			// 
			this.c1CommandLink47.Command = this.imageDelete;
			this.c1CommandLink47.Delimiter = true;
			// 
			// parentAgent
			// 
			this.parentAgent.Enabled = true;
			this.parentAgent.Location = new System.Drawing.Point(248, 184);
			this.parentAgent.Name = "parentAgent";
			this.parentAgent.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("parentAgent.OcxState")));
			this.parentAgent.Size = new System.Drawing.Size(32, 32);
			this.parentAgent.TabIndex = 10;
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "Select the directory that you want to use as the default.";
			this.folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// ParentForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 550);
			this.Controls.Add(this.parentAgent);
			this.Controls.Add(this.CommandDock);
			this.Controls.Add(this.pnlColorPalette);
			this.Controls.Add(this.statusBarMain);
			this.Controls.Add(this.c1MainMenu1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Name = "ParentForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Grandmommy\'s Finger Painter";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ParentForm_Closing);
			this.MdiChildActivate += new System.EventHandler(this.ParentForm_MdiChildActivate);
			this.Load += new System.EventHandler(this.ParentForm_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ParentForm_Layout);
			this.pnlColorPalette.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBoxColorPalette.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CommandDock)).EndInit();
			this.CommandDock.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parentAgent)).EndInit();
			this.ResumeLayout(false);

		}
		#region main
		/// <summary>
		/// The single-threaded apartment is needed for the ActiveX agent control and the WinForms
		/// dialogs. The four status texts are paced by sleeps of about 1.4 seconds in all before
		/// the main form is built; ParentForm_Layout closes the splash later.
		/// </summary>
		[STAThread]
		static void Main()
		{
			SplashScreen.ShowSplashScreen();

			// Make sure our splash screen appears before we get too involved
			// with other processing.
			Application.DoEvents();

			SplashScreen.SetStatus("Loading modules...");
			Thread.Sleep(500);
			SplashScreen.SetStatus("Loading Components");
			Thread.Sleep(300);
			SplashScreen.SetStatus("Loading User Settings");
			Thread.Sleep(500);
			SplashScreen.SetStatus("Loading Peedy");
			Thread.Sleep(90);

			Application.Run(new ParentForm());
		}
		#endregion main

		#region utilities
		/// <summary>
		/// Builds paths, helpers, print objects and the swatch array. DisAbleMenuItems runs here
		/// while no canvas exists, so image deletion starts disabled as well.
		/// </summary>
		private void ParentSetUp()
		{
			appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString();
			myDrawingsPath = appPath + "MyDrawings" + Path.DirectorySeparatorChar;
			tempFolderPath = appPath + "Temp" + Path.DirectorySeparatorChar;
			wavPath = System.IO.Path.Combine(appPath, "Wavs");
			autodestructWav = System.IO.Path.Combine(wavPath, "1autodestruct.wav");
			applauseWav = System.IO.Path.Combine(wavPath, "applause.wav");
			clapWav = System.IO.Path.Combine(wavPath, "clap.wav");
			explodeWav = System.IO.Path.Combine(wavPath, "explode.wav");
			monitorSize = SystemInformation.PrimaryMonitorSize;
			folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
			deleteList = new System.Collections.ArrayList();
			mh = new MenuHandler();
			am = new AssistMom(appPath);
			cp = new ColorPalette();
			us = new UserSettings();
			ts = new ToolSettings(this);
			msg = new Message();
			importer = new ImportImage();
			DisAbleMenuItems();
			printDoc = new System.Drawing.Printing.PrintDocument();
			printDoc.PrintPage += new
				System.Drawing.Printing.PrintPageEventHandler(PrintImageHandler);
			printDlg = new System.Windows.Forms.PrintDialog();
			// The designer has already created b1..c16, so the array can reference them here.
			// LoadUserSettings indexes it during Load.
			radioColorArray = new RadioButton[32] {b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13, b14, b15, b16, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16};
		}

		/// <summary>
		/// Does nothing when no canvas is open. The Delete and Close commands differ only in that
		/// Delete sets the child's IsDirty to true before Close.
		/// </summary>
		private void CloseChild(bool deleteImage)
		{
			if (this.MdiChildren.Length > 0)
			{
				ChildForm cf = (ChildForm)this.ActiveMdiChild;

				if (deleteImage == true)
				{
					cf.IsDirty = true;
				}
				cf.Close();
			}
		}

		/// <summary>
		/// Saves the active child's NewBmp into myDrawingsPath: as PNG when isTransparent is set,
		/// otherwise as BMP. For example, "cat" with transparency gives myDrawingsPath + "cat.png".
		/// On any caught failure the error is reported and the placeholder "not" is returned, so
		/// callers test the result with File.Exists. isTransparent is cleared on every path.
		/// </summary>
		public string CreateFileFromNewBmp(string userName)
		{
			string filePathAndName = "not";
			string uNameExt;

			if (isTransparent)
			{
				uNameExt = userName + ".png";
			}
			else
			{
				uNameExt = userName + ".bmp";
			}
			string fileNamePath = myDrawingsPath + uNameExt;
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			try
			{
				if (isTransparent)
				{
					cf.NewBmp.Save(fileNamePath, System.Drawing.Imaging.ImageFormat.Png);
				}
				else
				{
					cf.NewBmp.Save(fileNamePath, System.Drawing.Imaging.ImageFormat.Bmp);
				}
				filePathAndName = fileNamePath;
			}
			catch(System.UnauthorizedAccessException ex)
			{
				Error.UnauthorizedAccess(ex);
			}
			catch (OutOfMemoryException ex)
			{
				Error.OutOfMemory(ex);
			}
			catch (Exception ex)
			{
				Error.Generic(ex);
			}
			isTransparent = false;
			return filePathAndName;
		}

		/// <summary>
		/// Asks for size, name and background color. When the transparent option is chosen, a
		/// second dialog picks the transparent color; if that dialog is cancelled, the canvas is
		/// still made with the plain background and isTransparent stays unset. A null name creates
		/// nothing.
		/// </summary>
		private void GetUserInput()
		{
			newDrawingCount = us.CheckNewDrawings();
			ndd = new NewDrawingDlg(newDrawingCount);
			if (ndd.ShowDialog() == DialogResult.OK)
			{
				if (ndd.uName != null)
				{
					if (ndd.RadioTransparent)
					{
						bt = new BgColorTransparency(ndd.BgColor);
						if (bt.ShowDialog() == DialogResult.OK)
						{
							this.isTransparent = true;
							NewChild(ndd.uWidth, ndd.uHeight, ndd.uName, bt.bgColor);
						}
						else
						{
							NewChild(ndd.uWidth, ndd.uHeight, ndd.uName, ndd.BgColor);
						}
					}
					else
					{
						NewChild(ndd.uWidth, ndd.uHeight, ndd.uName, ndd.BgColor);
					}
				}
			}
		}

		/// <summary>
		/// Show must come before CreateFileFromNewBmp, because that method saves the NewBmp of
		/// ActiveMdiChild, which is this new child only once it is shown. The title comes out like
		/// "Canvas 3 : cat.bmp". If the file was not written, the canvas stays open and the user is
		/// told to save.
		/// </summary>
		private void NewChild(int uwidth, int uheight, string uname, System.Drawing.Color ucolor)
		{
			if (!TooManyChildren())
			{
				ChildForm childForm = new ChildForm(uwidth, uheight, ucolor, parentWindow);
				childForm.MdiParent = this;
				documentCount++;

				childForm.Show();

				string fullFilePath = CreateFileFromNewBmp(uname);
				if (File.Exists(fullFilePath) == true)
				{
					FileInfo fi = new FileInfo(fullFilePath);
					if (childForm.SetCurImageFromNewBmp(fullFilePath) == true)
					{
						childForm.Text = "Canvas " + childForm.DocId + " : " + fi.Name;
					}
					childForm.Refresh();
				}
				else
				{
					msg.Setup("You must save your drawing to continue. ", false);
					msg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// A file the child reports as corrupt is disposed without being counted or shown.
		/// Otherwise the title uses the child's own CurImageFileName, which may differ from the
		/// path passed in.
		/// </summary>
		public void NewChild(string fileName)
		{
			ChildForm childForm = new ChildForm(fileName, parentWindow);
			childForm.MdiParent = this;
			if (childForm.isCorruptFile == false)
			{
				documentCount++;

				fileName = childForm.CurImageFileName;
				FileInfo fi = new FileInfo(fileName);
				fileName = fi.Name;
				childForm.Text = "Canvas " + childForm.DocId + " " + fileName;
				childForm.Show();
			}
			else
			{
				childForm.Dispose();
			}
		}

		/// <summary>
		/// Saves the active canvas through mh under a new type or name. When the returned file
		/// exists, the active canvas is replaced by a new canvas opened on that file.
		/// </summary>
		public void SaveAsType()
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			string backupFile = mh.SaveImageAsType(cf.OriginalCurImageFileName, cf.CurImage, cf.ImgWidth, cf.ImgHeight);
			if (System.IO.File.Exists(backupFile))
			{
				OpenNewChild(cf, backupFile);
			}
		}

		/// <summary>
		/// Saves the image and size passed in rather than the active canvas's, but the canvas that
		/// OpenNewChild replaces is still whichever child is active at the time of the call.
		/// </summary>
		public void SaveAsType(string fileName, Image cropBmp, Int32 cwidth, Int32 cheight)
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			string backupFile = mh.SaveImageAsType(fileName, cropBmp, cwidth, cheight);
			if (System.IO.File.Exists(backupFile))
			{
				OpenNewChild(cf, backupFile);
			}
		}

		/// <summary>
		/// Marks LastChildClosing when the canvas being replaced is the only one, so activation
		/// events raised during the swap skip menu updates. The old canvas's temp data is removed
		/// before it is hidden and disposed, and then the new file opens as a fresh child.
		/// </summary>
		private void OpenNewChild(ChildForm activeChild, string newFile)
		{
			if (this.MdiChildren.Length == 1)
			{
				LastChildClosing = true;
			}
			activeChild.DeleteTemp();
			activeChild.Hide();
			activeChild.Dispose();
			NewChild(newFile);
		}

		/// <summary>
		/// Returns true only when the temp copy was written and the user accepted PasteDlg. On
		/// success copyFileName points at the copy in tempFolderPath.
		/// </summary>
		public bool SaveCopyForPaste(string fileExt, string fileName, Image cropBmp, Int32 cwidth, Int32 cheight)
		{
			bool needPasteDlg = false;
			string filePathName = tempFolderPath + fileName;
			if (mh.SaveTempImage(fileExt, filePathName, cropBmp, cwidth, cheight))
			{
				this.copyFileName = filePathName;
				if (CallPasteDlg() == true)
				{
					needPasteDlg = true;
				}
			}
			return needPasteDlg;
		}

		/// <summary>
		/// On OK, the child's isPaste is cleared and Peedy explains how to place the copy. On
		/// cancel, both paste flags are cleared, the temp copy is deleted and copyFileName is
		/// emptied, so no stale copy remains.
		/// </summary>
		private bool CallPasteDlg()
		{
			bool callDlg = false;
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			pastedlg = new PasteDlg();
			DialogResult drUsePasteDlg = pastedlg.ShowDialog();
			if (DialogResult.OK == drUsePasteDlg)
			{
				string ripop = "Click on your drawing where you want to place your copy, then hold the mouse button down while you move it into place.";
				cf.isPaste = false;
				callDlg = true;
				PeedyHelp2(ripop);
			}
			else
			{
				isPaste = false;
				cf.isPaste = false;
				mh.DeleteFile(this.copyFileName);
				this.copyFileName = "";
			}
			return callDlg;
		}

		/// <summary>
		/// Does nothing unless the canvas has unsaved changes. Otherwise it replaces CurImage with
		/// the image mh returns after saving, clears the dirty and blank flags, drops the child's
		/// temp images and disables Undo, since earlier steps can no longer be undone.
		/// </summary>
		public void SaveTheDrawing()
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			if (cf.IsDirty == true)
			{
				cf.CurImage = mh.SaveOpenImageChanges(cf.OriginalCurImageFileName, cf.CurImage,
					cf.ImgWidth, cf.ImgHeight);
				cf.IsDirty = false;
				cf.isBlankForm = false;
				cf.RemoveTempArray();
				DisableUndo();
			}
		}
		#endregion utilities

		#region event handling
		/// <summary>
		/// The folders are prepared before the settings are read. The wait cursor covers all three
		/// steps.
		/// </summary>
		private void ParentForm_Load(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			SetMyDrawings();
			SetTempFolder();
			LoadUserSettings();
			this.Cursor = Cursors.Default;
		}

		private void SetMyDrawings()
		{
			am.SetMyDrawings();
		}

		private void SetTempFolder()
		{
			am.SetTempFolder();
		}

		private void DeleteTempCopies()
		{
			am.DeleteTempCopies(PainterBeta.ParentForm.tempFolderPath);
			am.DeleteMarkedImages();
		}

		/// <summary>
		/// When ReadISO gives settings, they replace us and restore the selected color, alpha,
		/// checked swatch and all 32 swatch colors; us.backColor must hold at least 32 entries and
		/// SelectedRadio must lie in 0..31. When ReadISO gives null, the black b16 swatch and full
		/// alpha 255 are used. Any exception is swallowed, so whatever was applied before it stays
		/// and the rest is skipped.
		/// </summary>
		private void LoadUserSettings()
		{
			UserSettings theSettings = new UserSettings();
			try
			{
				theSettings = us.ReadISO();
				if (theSettings != null)
				{
					us = theSettings;
					lblSelectedColor.BackColor = System.Drawing.Color.FromArgb(us.lblSelectedColorBackColor);
					hsAlpha.Value = us.hsAlphaValue;
					lblAlpha.Text = us.lblAlphaText.ToString();
					cp.SelectedColor1 = System.Drawing.Color.FromArgb(us.selectedColor1);
					lblSelectedColor.ForeColor = cp.SelectedColor1;
					if (!cp.SelectedColor1.IsEmpty)
					{
						childColor = cp.SelectedColor1;
					}
					else
					{
						childColor = System.Drawing.Color.Black;
					}
					radioColorArray[us.SelectedRadio].Checked = true;
					selectedRadio = radioColorArray[us.SelectedRadio];
					for (int i = 0 ; i < radioColorArray.Length ; i++)
					{
						radioColorArray[i].BackColor = System.Drawing.Color.FromArgb(us.backColor[i]);
					}

					// When allowDefault is false the expiry check runs; when it is true the
					// Register command is disabled.
					if (!us.allowDefault)
					{
						checkExpDate();
					}
					else
					{
						menuRegister.Enabled = false;
					}
				}
				else
				{
					childColor = b16.BackColor;
					selectedRadio = b16;
					lblSelectedColor.BackColor = b16.BackColor;
					lblSelectedColor.ForeColor = b16.BackColor;
					hsAlpha.Value = 255;
					lblAlpha.Text = "255";
				}
			}
			catch (Exception)
			{
				if (theSettings != null)
					theSettings = null;
			}
			theSettings = null;
		}

		/// <summary>
		/// Only runs while no replacement is in progress. EnableMenuItems and DisAbleMenuItems both
		/// turn Undo and Redo off, and the lines after them turn each back on only if this child
		/// allows it, so the buttons follow the child that was activated.
		/// </summary>
		private void ParentForm_MdiChildActivate(object sender, System.EventArgs e)
		{
			if (!LastChildClosing)
			{
				ChildForm curForm = (ChildForm)this.ActiveMdiChild;
				if (curForm.isWrongFormat == false)
				{
					EnableMenuItems();
				}
				else
				{
					DisAbleMenuItems();
				}
				if (curForm.undoEnabled == true)
				{
					editUndo.Enabled = true;
				}
				if (curForm.redoEnabled == true)
				{
					editRedo.Enabled = true;
				}
			}
		}

		/// <summary>
		/// On a real close, the swatch colors are copied into us, us is saved, and temp copies and
		/// marked images are deleted.
		/// </summary>
		private void ParentForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!appClosing)
			{
				e.Cancel = true;
				appClosing = true;
			}
			else
			{
				us.SetColorArray(radioColorArray);
				us.SaveToISO(us);
				DeleteTempCopies();
			}
		}

		/// <summary>
		/// Runs its body once. The splash is given this form as its owner and closed after the form
		/// is brought forward, and timer1 is started.
		/// </summary>
		private void ParentForm_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (!m_bLayoutCalled)
			{
				// Set flag to indicate this event has been called.
				m_bLayoutCalled = true;

				// here, our lengthy layout process has finished, 
				// so close the splash screen.
				m_dt = DateTime.Now;

				if (SplashScreen.SplashForm != null)
				{
					SplashScreen.SplashForm.Owner = this;
				}

				// Ok, force the app's main form back to the top...
				this.Activate();

				// and close the splash.
				SplashScreen.CloseForm();

				timer1.Start();
			}
		}

		/// <summary>
		/// Puts the matched color into the b16 swatch and clicks it, which checks b16 and runs
		/// colorPaletteClick so the color reaches the palette, the canvas and the settings.
		/// </summary>
		public void ResetColorForMatch(System.Drawing.Color colorMatch)
		{
			b16.BackColor = colorMatch;
			b16.PerformClick();
		}

		/// <summary>
		/// Needs a selected color first. The chosen color goes onto the checked swatch, and the
		/// label, alpha slider and us are updated to match it; nothing is pushed to the canvas
		/// here.
		/// </summary>
		private void PaletteColorChooser()
		{
			if (!cp.SelectedColor1.IsEmpty)
			{
				cp.SelectedColor1 = cp.SelectColor(cp.SelectedColor1);
				foreach (RadioButton rb in this.radioColorArray)
				{
					if (rb.Checked)
					{
						rb.BackColor = cp.SelectedColor1;
						lblSelectedColor.ForeColor = rb.BackColor;
						lblSelectedColor.BackColor = cp.SelectedColor1;
						lblAlpha.Text = rb.BackColor.A.ToString();
						hsAlpha.Value = (int)rb.BackColor.A;
						us.selectedColor1 = Convert.ToInt32(cp.SelectedColor1.ToArgb());
						us.SelectedRadio = Array.IndexOf(this.radioColorArray, rb);
						us.lblSelectedColorBackColor = rb.BackColor.ToArgb();
						us.lblAlphaText = Convert.ToInt32(lblAlpha.Text);
						us.hsAlphaValue = hsAlpha.Value;
					}
				}
			}
			else
			{
				msg.Setup("First click on a color to set with the Color Picker.", false);
				msg.ShowDialog();
			}
		}

		/// <summary>
		/// All 32 swatches share this handler. They sit in one group box, so only one is checked,
		/// and the loop finds it. With no canvas open, the color still updates the palette, ts and
		/// us.
		/// </summary>
		private void colorPaletteClick(object sender, System.EventArgs e)
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			foreach (RadioButton rb in this.radioColorArray)
			{
				if (rb.Checked)
				{
					selectedRadio = rb;
					cp.SelectedColor1 = rb.BackColor;
					if (cf != null)
					{
						cf.IsCustomBrush = false;
						cf.draw.Color1 = rb.BackColor;
						cf.Color1 = rb.BackColor;
						cf.selectedColorRadio = this.selectedRadio;
					}
					this.childColor = rb.BackColor;
					ts.tsColor = this.childColor;
					lblSelectedColor.ForeColor = cp.SelectedColor1;
					lblSelectedColor.BackColor = cp.SelectedColor1;
					lblAlpha.Text = rb.BackColor.A.ToString();
					hsAlpha.Value = (int)rb.BackColor.A;
					us.selectedColor1 = Convert.ToInt32(cp.SelectedColor1.ToArgb());
					us.SelectedRadio = Array.IndexOf(this.radioColorArray, rb);
					us.lblSelectedColorBackColor = rb.BackColor.ToArgb();
					us.lblAlphaText = Convert.ToInt32(lblAlpha.Text);
					us.hsAlphaValue = hsAlpha.Value;
				}
			}
		}

		/// <summary>
		/// Selects the given swatch and copies its color everywhere colorPaletteClick does. With no
		/// active canvas, the cast gives null and the resulting exception is swallowed, so only the
		/// palette changes.
		/// </summary>
		public void ResetColorPalette(RadioButton setRadio)
		{
			this.selectedRadio = setRadio;
			this.selectedColor1 = this.selectedRadio.BackColor;
			this.selectedRadio.Checked = true;
			cp.SelectedColor1 = this.selectedRadio.BackColor;
			this.childColor = this.selectedRadio.BackColor;
			ts.tsColor = this.childColor;
			lblSelectedColor.ForeColor = cp.SelectedColor1;
			lblSelectedColor.BackColor = cp.SelectedColor1;
			lblAlpha.Text = this.selectedRadio.BackColor.A.ToString();
			hsAlpha.Value = (int)this.selectedRadio.BackColor.A;
			us.selectedColor1 = Convert.ToInt32(cp.SelectedColor1.ToArgb());
			us.SelectedRadio = Array.IndexOf(this.radioColorArray, this.selectedRadio);
			us.lblSelectedColorBackColor = this.selectedRadio.BackColor.ToArgb();
			us.lblAlphaText = Convert.ToInt32(lblAlpha.Text);
			us.hsAlphaValue = hsAlpha.Value;
			try
			{
				ChildForm cf = (ChildForm)this.ActiveMdiChild;
				cf.draw.Color1 = this.selectedRadio.BackColor;
				cf.Color1 = this.selectedRadio.BackColor;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// e.NewValue ranges from 0 to 255 because of the scroll bar's Maximum and LargeChange.
		/// </summary>
		private void hsAlpha_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.lblAlpha.Text = e.NewValue.ToString();
			// Scroll comes before Value changes, and SetAlpha reads Value.
			this.hsAlpha.Value = e.NewValue;
			SetAlpha(cp.SelectedColor1);
		}

		/// <summary>
		/// Keeps the red, green and blue of the color passed in and takes alpha from the slider.
		/// For example, red (255,255,0,0) at slider 128 becomes (128,255,0,0). The result is
		/// written onto selectedRadio, so that swatch keeps the new alpha; selectedRadio must
		/// already be set, which LoadUserSettings or a palette click does.
		/// </summary>
		private void SetAlpha(System.Drawing.Color theColor)
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			System.Drawing.Color newColor = System.Drawing.Color.FromArgb(hsAlpha.Value, theColor.R, theColor.G, theColor.B);
			cp.SelectedColor1 = newColor;
			if (cf != null)
			{
				cf.draw.Color1 = newColor;
				cf.Color1 = newColor;
				childColor = newColor;
			}
			lblSelectedColor.BackColor = cp.SelectedColor1;
			selectedRadio.BackColor = cp.SelectedColor1;
			us.selectedColor1 = Convert.ToInt32(cp.SelectedColor1.ToArgb());
			us.lblSelectedColorBackColor = cp.SelectedColor1.ToArgb();
			us.lblAlphaText = Convert.ToInt32(lblAlpha.Text);
			us.hsAlphaValue = hsAlpha.Value;
		}

		/// <summary>
		/// Leaves image deletion enabled whenever a canvas exists, so a canvas that activates with
		/// a wrong-format image can still be deleted.
		/// </summary>
		public void DisAbleMenuItems()
		{
			menuSave.Enabled = false;
			saveWork.Enabled = false;
			saveDifferent.Enabled = false;
			editUndo.Enabled = false;
			editRedo.Enabled = false;
			this.editCopy.Enabled = false;
			eraseAllChanges.Enabled = false;
			toolBox.Enabled = false;
			filePrint.Enabled = false;
			menuImage.Enabled = false;
			canvasCascade.Enabled = false;
			canvasHorizontal.Enabled = false;
			canvasVertical.Enabled = false;
			closeWindow.Enabled = false;
			colorMatch.Enabled = false;
			drawSelections.Enabled = false;
			menuEnabled = false;

			if (this.MdiChildren.Length > 0)
			{
				imageDelete.Enabled = true;
			}
			else
			{
				imageDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Does nothing when no canvas is open. Undo and Redo start off here and are restored per
		/// child by ParentForm_MdiChildActivate.
		/// </summary>
		public void EnableMenuItems()
		{
			if (this.MdiChildren.Length > 0)
			{
				menuSave.Enabled = true;
				this.saveWork.Enabled = true;
				saveDifferent.Enabled = true;
				editUndo.Enabled = false;
				editRedo.Enabled = false;
				this.editCopy.Enabled = true;
				eraseAllChanges.Enabled = true;
				toolBox.Enabled = true;
				fileNewCanvas.Enabled = true;
				menuImage.Enabled = true;
				filePrint.Enabled = true;
				drawSelections.Enabled = true;
				canvasCascade.Enabled = true;
				canvasHorizontal.Enabled = true;
				canvasVertical.Enabled = true;
				closeWindow.Enabled = true;
				colorMatch.Enabled = true;
				menuEnabled = true;
				imageDelete.Enabled = true;
			}
		}

		public void DisableUndo()
		{
			editUndo.Enabled = false;
		}
		public void EnableUndo()
		{
			editUndo.Enabled = true;
		}

		public void DisableRedo()
		{
			editRedo.Enabled = false;
		}
		public void EnableRedo()
		{
			editRedo.Enabled = true;
		}

		/// <summary>
		/// TooManyChildren is checked here before the dialogs open, and again inside NewChild
		/// before the canvas is built.
		/// </summary>
		private void fileNewCanvas_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			if (!TooManyChildren())
			{
				GetUserInput();
			}
		}

		private void browseImport_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			peedy.Search();
			DialogResult sfdResult = folderBrowserDialog.ShowDialog();
			if (sfdResult == DialogResult.OK)
			{
				importer.FolderName = folderBrowserDialog.SelectedPath;
				BrowseImport();
			}
			peedy.StopPlay();
		}

		/// <summary>
		/// After the import dialog returns OK, the browse command is clicked again, so folder
		/// selection and import repeat until the user cancels either dialog.
		/// </summary>
		private void BrowseImport()
		{
			if (DialogResult.OK == importer.ShowDialog())
			{
				browseImport.PerformClick();
			}
		}

		private void fileOpenImage_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			if (!TooManyChildren())
			{
				OpenFiles();
			}
		}

		/// <summary>
		/// sendCount leaves room for the open canvases. With 2 open, sendCount = 6 - 3 = 1, and the
		/// loop takes indices 0 and 1 (at most two files), bringing the total to 4; with none open
		/// it takes up to 6. A selected path that no longer exists is skipped but still uses up one
		/// of those slots.
		/// </summary>
		private void OpenFiles()
		{
			peedy.Search();
			ArrayList ar = new ArrayList(mh.GetImages());
			peedy.Play("Acknowledge");
			int sendCount = numChildrenAllowed - (this.MdiChildren.Length + 1);
			for (int i = 0 ; i <= sendCount && i <= ar.Count - 1 ; i++)
			{
				string selectedFileName = ar[i].ToString();
				if (System.IO.File.Exists(selectedFileName))
				{
					NewChild(selectedFileName);
				}
			}
		}

		/// <summary>
		/// Peedy tells the user when the limit is reached, so callers only need the result.
		/// </summary>
		private bool TooManyChildren()
		{
			if (this.MdiChildren.Length >= numChildrenAllowed)
			{
				peedy.TooMany();
				return true;
			}
			else
			{
				return false;
			}
		}

		private void saveWork_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			if (this.MdiChildren.Length > 0)
			{
				SaveTheDrawing();
			}
		}

		private void saveDifferent_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			if (this.MdiChildren.Length > 0)
			{
				SaveAsType();
			}
		}

		/// <summary>
		/// Opens the wizard only when a canvas is open.
		/// </summary>
		private void imageConversionWizard_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			this.ConversionWizard();
		}

		private void imageDelete_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			bool deleteImageChange = true;

			CloseChild(deleteImageChange);
		}

		private void closeWindow_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			bool deleteImageChange = false;

			CloseChild(deleteImageChange);
		}

		private void canvasCascade_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			this.LayoutMdi(MdiLayout.Cascade);
		}

		private void canvasHorizontal_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void canvasVertical_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		private void colorPalette_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			if (this.pnlColorPalette.Visible == true)
			{
				this.pnlColorPalette.Visible = false;
			}
			else
			{
				this.pnlColorPalette.Visible = true;
			}
		}

		private void btnColorChooser_Click(object sender, System.EventArgs e)
		{
			if (this.isHelp)
			{
				PeedyHelp1("Use this to adjust the color you selected below!");
				isHelp = false;
				this.helpBarButton.ImageIndex = 12;
			}
			else
			{
				PaletteColorChooser();
			}
		}

		private void editUndo_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.Undo();
		}

		private void editRedo_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.Redo();
		}

		private void imageRotate90_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.ImageRotate90();
		}

		private void imageFlipHorizontal_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.ImageFlipHorizontal();
		}

		private void imageFlipVertical_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.ImageFlipVertical();
		}

		private void imageProperties_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			imgProp = new ImageProperties(cf.OriginalCurImageFileName);
			imgProp.Show();
		}

		/// <summary>
		/// Passes the canvas size and the image's resolution to the resize dialog. The public
		/// ResizeImage, CancelResizeImage and SaveTempResize methods further down forward to the
		/// active canvas.
		/// </summary>
		private void imageResize_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			int imgWidth = cf.CanvasWidth;
			int imgHeight = cf.CanvasHeight;
			float horzResolution = cf.CurImage.HorizontalResolution;
			float vertResolution = cf.CurImage.VerticalResolution;

			res = new ResizeImage(this, imgWidth, imgHeight, horzResolution, vertResolution);
			res.ShowDialog();
		}

		private void menuImageCrop_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.ImageSelectCrop();
		}

		/// <summary>
		/// Starts the same selection as Crop, but sets isPaste first so the selection is treated as
		/// a copy.
		/// </summary>
		private void editCopy_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			isPaste = true;
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.ImageSelectCrop();
		}

		/// <summary>
		/// Undo is disabled after the canvas erases all changes.
		/// </summary>
		private void eraseAllChanges_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.EraseAllChanges();
			DisableUndo();
		}

		private void canvasSlideShow_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			SlideShow sshow = new SlideShow(mh.GetImages());
			sshow.Show();
		}

		private void colorMatch_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.isColorMatch = true;
		}

		private void menuAbout_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			ab = new about(us.allowDefault);
			ab.ShowDialog();
		}

		private void fontDialog_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			if (cf != null)
			{
				cf.draw.ShowTextForm(cf);
			}
		}

		/// <summary>
		/// Peedy explains the command by its position in c1CommandHolder1.Commands. Help mode is
		/// then turned off and the help button image is reset, so each help request covers one
		/// click.
		/// </summary>
		private void CallHelp(object sender)
		{
			int commandIndex = Convert.ToInt32(c1CommandHolder1.Commands.IndexOf(sender));
			peedy.PeedyMenuHelp(commandIndex);
			isHelp = false;
			this.helpBarButton.ImageIndex = 12;
		}

		/// <summary>
		/// Starts from the active canvas's original file name, and shows nothing when no canvas is
		/// open. An exception from constructing or showing the wizard is reported through
		/// Error.Generic.
		/// </summary>
		private void ConversionWizard()
		{
			string fName = "nopath";
			if (this.MdiChildren.Length > 0)
			{
				ChildForm cf = (ChildForm)this.ActiveMdiChild;
				fName = cf.OriginalCurImageFileName;
				try
				{
					ConversionWizard cwiz = new ConversionWizard(fName);
					cwiz.Show();
				}
				catch (Exception ex)
				{
					Error.Generic(ex);
				}
			}
		}

		public void ResizeImage(int width, int height)
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.ResizeImage(width, height);
		}

		public void CancelResizeImage()
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.CancelResizeImage();
		}

		public void SaveTempResize()
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			cf.SaveTempImage();
		}
		#endregion event handling

		#region Drawing Toolbar
		private void testPeedy_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
		}

		private void toolBox_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				this.CallHelp(sender);
				return;
			}
			SetDrawingShapes(sender);
		}

		private void drawSelections_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				this.CallHelp(sender);
				return;
			}
			SetDrawingShapes(sender);
		}

		/// <summary>
		/// Command index 18 is toolBox. From toolBox the tool selection starts at 0 and is not
		/// copied back to the canvas; from drawSelections it starts at, and returns to, the
		/// canvas's own. Style and shape radio states are copied by position in both directions, so
		/// the arrays on ts and cf.draw must match in length. OK applies the pen, shape and brush;
		/// cancel clears drawing. Any temp paste copy is deleted either way.
		/// </summary>
		private void SetDrawingShapes(object sender)
		{
			int commandIndex = Convert.ToInt32(c1CommandHolder1.Commands.IndexOf(sender));
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			isPaste = false;
			if (commandIndex == 18)
			{
				ts.SelectedIndex = 0;
			}
			else
			{
				ts.SelectedIndex = cf.draw.SelectedIndex;
			}
			ts.tsColor = childColor;
			ts.PenWidth = Convert.ToDecimal(cf.draw.PenWidthF);
			int j = 0;
			foreach (RadioButton rb in cf.draw.radioStyleArray)
			{
				ts.radioStyleArray[j].Checked = rb.Checked;
				j++;
			}
			int k = 0;
			foreach (RadioButton rb in cf.draw.radioShapesArray)
			{
				ts.radioShapesArray[k].Checked = rb.Checked;
				k++;
			}
			DialogResult drDrawTool = ts.ShowDialog();
			if (drDrawTool == DialogResult.OK)
			{
				cf.drawing = true;
				cf.KillSpecialties();
				if (commandIndex != 18)
				{
					cf.draw.SelectedIndex = ts.SelectedIndex;
				}
				
				int n = 0;
				foreach (RadioButton rb in ts.radioShapesArray)
				{
					cf.draw.radioShapesArray[n].Checked = rb.Checked;
					n++;
				}
				SetPenStyle(cf);
				cf.SetDrawTypeEnum();
				switch (ts.UseAdvancedBrush)
				{
					case true:
						SetAdvancedDrawing(cf);
						break;
					default:
						cf.IsCustomBrush = false;
						break;
				}
			}
			else
			{
				cf.ClearAllDrawing();
			}

			if (System.IO.File.Exists(this.copyFileName))
			{
				mh.DeleteFile(this.copyFileName);
			}
		}

		/// <summary>
		/// Copies every advanced-brush setting from ts onto the canvas's draw object and marks the
		/// brush as custom.
		/// </summary>
		private void SetAdvancedDrawing(ChildForm ac)
		{
			ac.IsCustomBrush = true;
			ac.draw.BackColor = ts.BackGroundColor;
			ac.draw.ForeColor = ts.ForeGroundColor;
			ac.draw.Hstyle = ts.Hstyle;
			ac.draw.Lgmode = ts.Lgmode;
			ac.draw.PatternRect = ts.PatternRect;
			ac.draw.UsePatternRect = ts.UsePattern;
			ac.draw.UseAdvancedBrush = ts.UseAdvancedBrush;
			ac.draw.UseSolidBrush = ts.UseSolidBrush;
			ac.draw.IsHatch = ts.isHatch;
			ac.draw.IsGradient = ts.isGradient;
		}

		/// <summary>
		/// Sets the canvas's pen from ts and copies the style radio states back by position.
		/// </summary>
		public void SetPenStyle(ChildForm ac)
		{
			ac.draw.SetPen1(ts.PenWidthF,
				ts.StartCap, ts.EndCap,
				ts.DashStyle, ts.DashCap);
			ac.penWidthf = ts.PenWidthF;
			int j = 0;
			foreach (RadioButton rb in ts.radioStyleArray)
			{
				ac.draw.radioStyleArray[j].Checked = rb.Checked;
				j++;
			}
		}
		#endregion drawingTools

		#region printing
		/// <summary>
		/// Returns silently when the canvas file no longer exists. Printer errors show the
		/// exception text; any other failure shows a generic message.
		/// </summary>
		private void filePrint_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp)
			{
				CallHelp(sender);
				return;
			}
			ChildForm activeForm = null;
			FileInfo fi = null;
			if (this.MdiChildren.Length > 0)
			{
				try
				{
					activeForm = (ChildForm)this.ActiveMdiChild;

					if (!File.Exists(activeForm.CurImageFileName))
						return;
					fi = new FileInfo(activeForm.CurImageFileName);
					printDoc.DocumentName = fi.Name;
					printDlg.Document = printDoc;
					printDlg.AllowPrintToFile = false;
					printDlg.AllowSelection = false;
					printDlg.AllowSomePages = false;
					if (printDlg.ShowDialog() == DialogResult.OK)
					{
						printDoc.Print();
					}
				}
				catch (System.Drawing.Printing.InvalidPrinterException ex)
				{
					msg.Setup("Sorry, unable to print now. Either the image is unavailable or there are printer problems. " + ex.Message, false);
					msg.ShowDialog();
				}
				catch
				{
					msg.Setup("Sorry, unable to print now. Either the image is unavailable or there are printer problems. ", false);
					msg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Only the horizontal resolution decides the printed width; the height follows from the
		/// image's aspect ratio.
		/// </summary>
		private void PrintImageHandler(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			ChildForm cf = (ChildForm)this.ActiveMdiChild;
			float wpix = cf.CurImage.Width;
			float hpix = cf.CurImage.Height;
			float wres = cf.CurImage.HorizontalResolution;
			// libgdiplus reports 0 dpi for a bitmap saved without a resolution, where GDI+ gives
			// the screen's 96; 0 would never shrink below 8 inches.
			if (wres <= 0F)
			{
				wres = 96F;
			}
			SizeF size = ResizeForPrinting(wpix, hpix, wres);
			try
			{
				this.Cursor = Cursors.WaitCursor;
				e.Graphics.DrawImage(cf.CurImage, 0, 0, size.Width, size.Height);
				this.Cursor = Cursors.Default;
			}
			catch (System.Exception ex)
			{
				msg.Setup("Printing error : " + ex.Message, false);
				msg.ShowDialog();
			}
		}

		private SizeF ResizeForPrinting(float wpix, float hpix, float w_hRes)
		{
			// ppi holds the width in inches (pixels / dpi) and shrinks in 10% steps until it is at
			// most 8. The size is in the printer's hundredths of an inch. Example: 2400 x 1800 px
			// at 96 dpi is 25 in; eleven steps give about 7.85 in, so the size becomes about
			// 785 x 589. An image 8 in wide or less keeps its size in inches.
			float aspr = wpix / hpix;
			float ppi = wpix / w_hRes;

			// limit to 8 inches ,wide
			while (ppi > 8F)
			{
				ppi *= .9F;
			}

			wpix = 100F * ppi;
			hpix = wpix / aspr;
			SizeF size = new SizeF(wpix, hpix);
			return size;
		}
		#endregion printing

		#region Peedy methods
		/// <summary>
		/// Each Peedy wrapper goes through the static parentWindow, so other forms can call them
		/// without holding a reference to this form's agent.
		/// </summary>
		public void PeedySpeak(string talk)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Speak(talk);
		}
		public void PeedyPlay(string play)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Play(play);
		}
		public void PeedySearch()
		{
			PainterBeta.ParentForm.parentWindow.peedy.Search();
		}
		public void PeedyThink(string thought)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Think(thought);
		}
		public void PeedyStopAll()
		{
			PainterBeta.ParentForm.parentWindow.peedy.StopAll();
		}
		public void PeedyStopMove()
		{
			PainterBeta.ParentForm.parentWindow.peedy.StopMove();
		}
		public void PeedyStopPlay()
		{
			PainterBeta.ParentForm.parentWindow.peedy.StopPlay();
		}
		public void PeedyStopSpeak()
		{
			PainterBeta.ParentForm.parentWindow.peedy.StopSpeak();
		}
		public void PeedyProblem()
		{
			PainterBeta.ParentForm.parentWindow.peedy.Problem();
		}
		public void PeedyAllisay()
		{
			PainterBeta.ParentForm.parentWindow.peedy.Allisay();
		}
		public void PeedyMoneypit()
		{
			PainterBeta.ParentForm.parentWindow.peedy.Moneypit();
		}
		public void PeedyHelp1(string talk)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Help1(talk);
		}
		public void PeedyHelp2(string talk)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Help2(talk);
		}
		public void PeedyHelp3(string talk)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Help3(talk);
		}
		public void PeedyHelp4(string talk)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Help4(talk);
		}
		public void PeedyHelp5(string talk)
		{
			PainterBeta.ParentForm.parentWindow.peedy.Help5(talk);
		}
		public void PeedyExpired()
		{
			PainterBeta.ParentForm.parentWindow.peedy.trialExpired();
		}
		#endregion Peedy methods

		#region help bar
		/// <summary>
		/// Toggles help mode, which the command handlers check. Image 24 marks help mode on and
		/// image 12 marks it off.
		/// </summary>
		private void helpBarButton_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			if (this.isHelp == false)
			{
				this.isHelp = true;
				this.helpBarButton.ImageIndex = 24;
				peedy.ContextHelpClicked();
			}
			else
			{
				this.isHelp = false;
				this.helpBarButton.ImageIndex = 12;
			}
		}
		#endregion help bar

		#region hslbValue labelClicks
		/// <summary>
		/// Help mode is always turned off here, even when the click came outside help mode.
		/// </summary>
		private void lblTransparency_Click(object sender, System.EventArgs e)
		{
			string ripop = "Slide the button back and forth to make the selected color clear or solid!";
			if (this.isHelp)
			{
				parentWindow.PeedyHelp3(ripop);
			}
			this.isHelp = false;
			this.helpBarButton.ImageIndex = 12;
		}

		/// <summary>
		/// Same pattern as lblTransparency_Click, but with a different Peedy prompt.
		/// </summary>
		private void lblColorChooser_Click(object sender, System.EventArgs e)
		{
			string ripop = "Select a color below, then click here to adjust the selected color!";
			if (this.isHelp)
			{
				parentWindow.peedy.Help8(ripop);
			}
			this.isHelp = false;
			this.helpBarButton.ImageIndex = 12;
		}
		#endregion hslbValue labelClicks

		/// <summary>
		/// The license result sets both allowDefault and isLicensed. Only a true result re-enables
		/// the menus disabled for expiry.
		/// </summary>
		private void menuRegister_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			bool key = Register.CheckLicense();
			us.allowDefault = key;
			us.isLicensed = key;
			if (key)
			{
				enableExpired();
			}
		}

		/// <summary>
		/// When us.dt has reached us.GFPversion, the file and canvas commands are disabled, Peedy
		/// gives the expiry message and the Register command runs at once.
		/// </summary>
		private void checkExpDate()
		{
			if (us.dt >= us.GFPversion)
			{
				disableExpired();
				this.PeedyExpired();
				this.menuRegister.PerformClick();
			}

		}

		private void disableExpired()
		{
			menuCanvas.Enabled = false;
			menuFile.Enabled = false;
			fileNewCanvas.Enabled = false;
			fileOpenImage.Enabled = false;
		}

		private void enableExpired()
		{
			menuCanvas.Enabled = true;
			menuFile.Enabled = true;
			fileNewCanvas.Enabled = true;
			fileOpenImage.Enabled = true;
			this.menuRegister.Enabled = false;
		}

		private delegate void PlaySound(EventArgs e);
	}

}
