/*
 * Holds the drawing settings that the canvas reads, and shows them on three pages. Its properties
 * read the controls at the moment they are asked, so they report whatever the dialog last showed.
 * The cap and dash settings come from fixed slices of radioStyleArray through CheckedCode, so the
 * array order and the slice numbers must agree. Each brush check box and brush radio reruns
 * UpdateBrushControls, which enables only the controls that the chosen brush uses. The brush front
 * colour copies tsColor until the user picks one, and isForeChosen records that pick.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// The Tool Box / Draw Selections dialog. ParentForm makes one and shows it again and again:
	/// page 0 picks the shape or line, page 1 the pen (width, caps and dashes), page 2 the special
	/// brush for shapes. ParentForm copies the radio buttons to and from the canvas's Drawing one by
	/// one, so radioStyleArray and radioShapesArray have Drawing's length and order.
	/// </summary>
	public class ToolSettings : System.Windows.Forms.Form
	{
		private ParentForm mom;

		// The current drawing colour, given by ParentForm. Until a front colour is picked here,
		// the special brush's front colour follows it.
		private Color tscolor;
		/// <summary>
		/// Hatch front colour and gradient start colour; it equals tscolor until isForeChosen is
		/// set.
		/// </summary>
		private Color foreGroundColor;
		private Color backGroundColor;
		/// <summary>
		/// Set only by an OK from the Front Color dialog and never cleared here, so after that pick
		/// tsColor changes no longer reach the front colour.
		/// </summary>
		private bool isForeChosen;

		// Same order as Drawing's arrays: 8 start caps, 8 end caps, 5 dash styles, 3 dash caps.
		public System.Windows.Forms.RadioButton[] radioStyleArray;
		// freehand, line, curve, arc, closed curve, rectangle, ellipse, polygon, outline, filled,
		// string art.
		public System.Windows.Forms.RadioButton[] radioShapesArray;

		// DESIGN TIME STUFF BELOW

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabShapes;
		private System.Windows.Forms.TabPage tabPen;
		private System.Windows.Forms.TabPage tabBrush;
		private System.Windows.Forms.GroupBox groupShapes;
		private System.Windows.Forms.RadioButton radioFreehand;
		private System.Windows.Forms.RadioButton radioLine;
		private System.Windows.Forms.RadioButton radioCurve;
		private System.Windows.Forms.RadioButton radioArc;
		private System.Windows.Forms.RadioButton radioClosedCurve;
		private System.Windows.Forms.RadioButton radioRectangle;
		private System.Windows.Forms.RadioButton radioEllipse;
		private System.Windows.Forms.RadioButton radioPolygon;
		private System.Windows.Forms.GroupBox groupShapeFill;
		private System.Windows.Forms.RadioButton radioShapeOutline;
		private System.Windows.Forms.RadioButton radioShapeFilled;
		private System.Windows.Forms.GroupBox groupStringArt;
		private System.Windows.Forms.RadioButton radioStringArt;
		private System.Windows.Forms.GroupBox groupStartCap;
		private System.Windows.Forms.RadioButton radioStartFlat;
		private System.Windows.Forms.RadioButton radioStartSquare;
		private System.Windows.Forms.RadioButton radioStartRound;
		private System.Windows.Forms.RadioButton radioArrowAnchor;
		private System.Windows.Forms.RadioButton radioDiamondAnchor;
		private System.Windows.Forms.RadioButton radioRoundAnchor;
		private System.Windows.Forms.RadioButton radioSquareAnchor;
		private System.Windows.Forms.RadioButton radioTriangle;
		private System.Windows.Forms.GroupBox groupEndCap;
		private System.Windows.Forms.RadioButton radioEndFlat;
		private System.Windows.Forms.RadioButton radioEndSquare;
		private System.Windows.Forms.RadioButton radioEndRound;
		private System.Windows.Forms.RadioButton radioEndArrowAnchor;
		private System.Windows.Forms.RadioButton radioEndDiamond;
		private System.Windows.Forms.RadioButton radioEndRoundAnchor;
		private System.Windows.Forms.RadioButton radioEndSquareAnchor;
		private System.Windows.Forms.RadioButton radioEndTriangle;
		private System.Windows.Forms.GroupBox groupDashStyle;
		private System.Windows.Forms.RadioButton radioDash;
		private System.Windows.Forms.RadioButton radioDashDot;
		private System.Windows.Forms.RadioButton radioDashDotDot;
		private System.Windows.Forms.RadioButton radioDot;
		private System.Windows.Forms.RadioButton radioSolid;
		private System.Windows.Forms.GroupBox groupDashCap;
		private System.Windows.Forms.RadioButton radioDashCapFlat;
		private System.Windows.Forms.RadioButton radioDashCapRound;
		private System.Windows.Forms.RadioButton radioDashCapTriangle;
		private System.Windows.Forms.GroupBox groupBrushType;
		private System.Windows.Forms.RadioButton radioSolidBrush;
		private System.Windows.Forms.RadioButton radioHatchBrush;
		private System.Windows.Forms.RadioButton radioGradientBrush;
		private System.Windows.Forms.Label lblShapesHint;
		private System.Windows.Forms.Label lblPenWidth;
		private System.Windows.Forms.NumericUpDown numericPenWidth;
		private System.Windows.Forms.Label lblPenPixels;
		private System.Windows.Forms.CheckBox checkAdvancedBrush;
		private System.Windows.Forms.Label lblHatchStyle;
		private System.Windows.Forms.ComboBox comboHatchStyle;
		private System.Windows.Forms.Label lblGradientMode;
		private System.Windows.Forms.ComboBox comboGradientMode;
		private System.Windows.Forms.Button btnForeColor;
		private System.Windows.Forms.Label lblForeColor;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.Label lblBackColor;
		private System.Windows.Forms.CheckBox checkUsePattern;
		private System.Windows.Forms.NumericUpDown numericPatternWidth;
		private System.Windows.Forms.Label lblPatternBy;
		private System.Windows.Forms.NumericUpDown numericPatternHeight;
		private System.Windows.Forms.Label lblPatternPixels;
		private System.Windows.Forms.ColorDialog colorDialogFore;
		private System.Windows.Forms.ColorDialog colorDialogBack;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components;

		public ToolSettings(ParentForm parent)
		{
			mom = parent;
			InitializeComponent();
			SetUp();
		}

		/// <summary>
		/// Fills the radio arrays in Drawing's order, the hatch and gradient lists, and the brush
		/// colours' defaults.
		/// </summary>
		private void SetUp()
		{
			// The slices that the cap and dash properties read are 0 to 7, 8 to 15, 16 to 20 and
			// 21 to 23. Moving a button in this list changes the code it reports.
			this.radioStyleArray = new System.Windows.Forms.RadioButton[]
			{
				this.radioStartFlat, this.radioStartSquare, this.radioStartRound, this.radioArrowAnchor,
				this.radioDiamondAnchor, this.radioRoundAnchor, this.radioSquareAnchor, this.radioTriangle,
				this.radioEndFlat, this.radioEndSquare, this.radioEndRound, this.radioEndArrowAnchor,
				this.radioEndDiamond, this.radioEndRoundAnchor, this.radioEndSquareAnchor, this.radioEndTriangle,
				this.radioDash, this.radioDashDot, this.radioDashDotDot, this.radioDot, this.radioSolid,
				this.radioDashCapFlat, this.radioDashCapRound, this.radioDashCapTriangle
			};

			// String Art is last, at index 10, and sits in a group of its own rather than with the
			// shapes.
			this.radioShapesArray = new System.Windows.Forms.RadioButton[]
			{
				this.radioFreehand, this.radioLine, this.radioCurve, this.radioArc,
				this.radioClosedCurve, this.radioRectangle, this.radioEllipse, this.radioPolygon,
				this.radioShapeOutline, this.radioShapeFilled,
				this.radioStringArt
			};

			// Some hatch styles share a value (Min, Max and LargeGrid name other styles), so each
			// value is listed once, under its own name.
			System.Collections.ArrayList hatchValues = new System.Collections.ArrayList();
			// GetNames lists every name, including names that share a value. Parsing such a name
			// gives the shared value, so Contains drops every later name for that value. Min and
			// Max are skipped by name, so neither is ever the name that is kept.
			foreach (string name in Enum.GetNames(typeof(HatchStyle)))
			{
				if (name == "Min" || name == "Max")
				{
					continue;
				}
				HatchStyle hs = (HatchStyle)Enum.Parse(typeof(HatchStyle), name);
				if (!hatchValues.Contains(hs))
				{
					hatchValues.Add(hs);
					this.comboHatchStyle.Items.Add(name);
				}
			}
			// Hstyle parses SelectedItem, so there must be a selection; at least one name is
			// always added above.
			this.comboHatchStyle.SelectedIndex = 0;

			// LinearGradientMode has four distinct names, so each one is listed.
			foreach (string name in Enum.GetNames(typeof(LinearGradientMode)))
			{
				this.comboGradientMode.Items.Add(name);
			}
			this.comboGradientMode.SelectedIndex = 0;

			// Black front and white back are the defaults until ParentForm sets tsColor or the
			// user picks colours.
			tscolor = Color.Black;
			foreGroundColor = tscolor;
			backGroundColor = Color.White;
			this.lblForeColor.BackColor = foreGroundColor;
			this.lblBackColor.BackColor = backGroundColor;
			// The designer checks radioHatchBrush before its handler is attached, so the enabled
			// states are set once here. With the special brush off, every brush control except its
			// check box starts disabled.
			UpdateBrushControls();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Properties
		/// <summary>
		/// The colour the canvas draws with. The special brush's front colour follows it until the
		/// user picks one with the Front Color button.
		/// </summary>
		public Color tsColor
		{
			get{return tscolor;}
			set
			{
				tscolor = value;
				// A front colour picked by the user is not overwritten by a new drawing colour.
				if(!isForeChosen)
				{
					foreGroundColor = tscolor;
					this.lblForeColor.BackColor = foreGroundColor;
				}
			}
		}

		/// <summary>
		/// The page shown: 0 shapes, 1 pen, 2 brush.
		/// </summary>
		public int SelectedIndex
		{
			get{return this.tabControl.SelectedIndex;}
			// When this is set while the dialog is hidden, the page fix-up in
			// ToolSettings_VisibleChanged runs on the next show.
			set{this.tabControl.SelectedIndex = value;}
		}

		/// <summary>
		/// Must be inside the box's range, 1 to 100.
		/// </summary>
		public decimal PenWidth
		{
			get{return this.numericPenWidth.Value;}
			set{this.numericPenWidth.Value = value;}
		}

		public float PenWidthF
		{
			// The box holds whole numbers, so a width of 3 gives 3.0f.
			get{return Convert.ToSingle(this.numericPenWidth.Value);}
		}

		// The codes are 1-based, as Drawing's SetStartCap, SetEndCap, SetDashStyle and SetDashCap
		// read them; 0 when no radio of the group is checked.
		public int StartCap
		{
			// If Round is checked, it is index 2 of the slice, so the code is 3.
			get{return CheckedCode(0, 8);}
		}

		public int EndCap
		{
			get{return CheckedCode(8, 8);}
		}

		public int DashStyle
		{
			// Solid sits at index 20, which is position 4 of this slice, so the code is 5. The
			// designer checks Solid, so 5 is the default.
			get{return CheckedCode(16, 5);}
		}

		public int DashCap
		{
			// Flat is checked by the designer, so the default code is 1.
			get{return CheckedCode(21, 3);}
		}

		/// <summary>
		/// The canvas fills with a special brush only for hatch and gradient; a solid special
		/// brush is the plain brush in the selected colour.
		/// </summary>
		public bool UseAdvancedBrush
		{
			// For example, the box checked with Hatch gives true, and the box checked with Solid
			// gives false.
			get{return this.checkAdvancedBrush.Checked && !this.radioSolidBrush.Checked;}
		}

		public bool UseSolidBrush
		{
			get{return this.radioSolidBrush.Checked;}
		}

		public bool isHatch
		{
			get{return this.radioHatchBrush.Checked;}
		}

		public bool isGradient
		{
			get{return this.radioGradientBrush.Checked;}
		}

		public HatchStyle Hstyle
		{
			// Parses the shown name back to its value; a name kept for a shared value parses to
			// that same value.
			get{return (HatchStyle)Enum.Parse(typeof(HatchStyle), (string)this.comboHatchStyle.SelectedItem);}
		}

		public LinearGradientMode Lgmode
		{
			get{return (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), (string)this.comboGradientMode.SelectedItem);}
		}

		/// <summary>
		/// Front colour of the hatch, and start colour of the gradient.
		/// </summary>
		public Color ForeGroundColor
		{
			get{return foreGroundColor;}
		}

		/// <summary>
		/// Back colour of the hatch, and end colour of the gradient.
		/// </summary>
		public Color BackGroundColor
		{
			get{return backGroundColor;}
		}

		/// <summary>
		/// The gradient repeats in tiles of PatternRect's size.
		/// </summary>
		public bool UsePattern
		{
			get{return this.checkUsePattern.Checked;}
		}

		/// <summary>
		/// Never zero-sized: both boxes start at 1.
		/// </summary>
		public Rectangle PatternRect
		{
			// With the default boxes this is Rectangle(0, 0, 40, 40).
			get{return new Rectangle(0, 0, Convert.ToInt32(this.numericPatternWidth.Value), Convert.ToInt32(this.numericPatternHeight.Value));}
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
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabShapes = new System.Windows.Forms.TabPage();
			this.tabPen = new System.Windows.Forms.TabPage();
			this.tabBrush = new System.Windows.Forms.TabPage();
			this.groupShapes = new System.Windows.Forms.GroupBox();
			this.radioFreehand = new System.Windows.Forms.RadioButton();
			this.radioLine = new System.Windows.Forms.RadioButton();
			this.radioCurve = new System.Windows.Forms.RadioButton();
			this.radioArc = new System.Windows.Forms.RadioButton();
			this.radioClosedCurve = new System.Windows.Forms.RadioButton();
			this.radioRectangle = new System.Windows.Forms.RadioButton();
			this.radioEllipse = new System.Windows.Forms.RadioButton();
			this.radioPolygon = new System.Windows.Forms.RadioButton();
			this.groupShapeFill = new System.Windows.Forms.GroupBox();
			this.radioShapeOutline = new System.Windows.Forms.RadioButton();
			this.radioShapeFilled = new System.Windows.Forms.RadioButton();
			this.groupStringArt = new System.Windows.Forms.GroupBox();
			this.radioStringArt = new ToggleRadioButton();
			this.groupStartCap = new System.Windows.Forms.GroupBox();
			this.radioStartFlat = new System.Windows.Forms.RadioButton();
			this.radioStartSquare = new System.Windows.Forms.RadioButton();
			this.radioStartRound = new System.Windows.Forms.RadioButton();
			this.radioArrowAnchor = new System.Windows.Forms.RadioButton();
			this.radioDiamondAnchor = new System.Windows.Forms.RadioButton();
			this.radioRoundAnchor = new System.Windows.Forms.RadioButton();
			this.radioSquareAnchor = new System.Windows.Forms.RadioButton();
			this.radioTriangle = new System.Windows.Forms.RadioButton();
			this.groupEndCap = new System.Windows.Forms.GroupBox();
			this.radioEndFlat = new System.Windows.Forms.RadioButton();
			this.radioEndSquare = new System.Windows.Forms.RadioButton();
			this.radioEndRound = new System.Windows.Forms.RadioButton();
			this.radioEndArrowAnchor = new System.Windows.Forms.RadioButton();
			this.radioEndDiamond = new System.Windows.Forms.RadioButton();
			this.radioEndRoundAnchor = new System.Windows.Forms.RadioButton();
			this.radioEndSquareAnchor = new System.Windows.Forms.RadioButton();
			this.radioEndTriangle = new System.Windows.Forms.RadioButton();
			this.groupDashStyle = new System.Windows.Forms.GroupBox();
			this.radioDash = new System.Windows.Forms.RadioButton();
			this.radioDashDot = new System.Windows.Forms.RadioButton();
			this.radioDashDotDot = new System.Windows.Forms.RadioButton();
			this.radioDot = new System.Windows.Forms.RadioButton();
			this.radioSolid = new System.Windows.Forms.RadioButton();
			this.groupDashCap = new System.Windows.Forms.GroupBox();
			this.radioDashCapFlat = new System.Windows.Forms.RadioButton();
			this.radioDashCapRound = new System.Windows.Forms.RadioButton();
			this.radioDashCapTriangle = new System.Windows.Forms.RadioButton();
			this.groupBrushType = new System.Windows.Forms.GroupBox();
			this.radioSolidBrush = new System.Windows.Forms.RadioButton();
			this.radioHatchBrush = new System.Windows.Forms.RadioButton();
			this.radioGradientBrush = new System.Windows.Forms.RadioButton();
			this.lblShapesHint = new System.Windows.Forms.Label();
			this.lblPenWidth = new System.Windows.Forms.Label();
			this.numericPenWidth = new System.Windows.Forms.NumericUpDown();
			this.lblPenPixels = new System.Windows.Forms.Label();
			this.checkAdvancedBrush = new System.Windows.Forms.CheckBox();
			this.lblHatchStyle = new System.Windows.Forms.Label();
			this.comboHatchStyle = new System.Windows.Forms.ComboBox();
			this.lblGradientMode = new System.Windows.Forms.Label();
			this.comboGradientMode = new System.Windows.Forms.ComboBox();
			this.btnForeColor = new System.Windows.Forms.Button();
			this.lblForeColor = new System.Windows.Forms.Label();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.lblBackColor = new System.Windows.Forms.Label();
			this.checkUsePattern = new System.Windows.Forms.CheckBox();
			this.numericPatternWidth = new System.Windows.Forms.NumericUpDown();
			this.lblPatternBy = new System.Windows.Forms.Label();
			this.numericPatternHeight = new System.Windows.Forms.NumericUpDown();
			this.lblPatternPixels = new System.Windows.Forms.Label();
			this.colorDialogFore = new System.Windows.Forms.ColorDialog();
			this.colorDialogBack = new System.Windows.Forms.ColorDialog();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabShapes.SuspendLayout();
			this.tabPen.SuspendLayout();
			this.tabBrush.SuspendLayout();
			this.groupShapes.SuspendLayout();
			this.groupShapeFill.SuspendLayout();
			this.groupStringArt.SuspendLayout();
			this.groupStartCap.SuspendLayout();
			this.groupEndCap.SuspendLayout();
			this.groupDashStyle.SuspendLayout();
			this.groupDashCap.SuspendLayout();
			this.groupBrushType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPenWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericPatternWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericPatternHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabShapes);
			this.tabControl.Controls.Add(this.tabPen);
			this.tabControl.Controls.Add(this.tabBrush);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(504, 300);
			this.tabControl.TabIndex = 0;
			// 
			// tabShapes
			// 
			this.tabShapes.Controls.Add(this.lblShapesHint);
			this.tabShapes.Controls.Add(this.groupStringArt);
			this.tabShapes.Controls.Add(this.groupShapeFill);
			this.tabShapes.Controls.Add(this.groupShapes);
			this.tabShapes.Location = new System.Drawing.Point(4, 22);
			this.tabShapes.Name = "tabShapes";
			this.tabShapes.Size = new System.Drawing.Size(496, 274);
			this.tabShapes.TabIndex = 0;
			this.tabShapes.Text = "Shapes and Lines";
			// 
			// tabPen
			// 
			this.tabPen.Controls.Add(this.groupDashCap);
			this.tabPen.Controls.Add(this.groupDashStyle);
			this.tabPen.Controls.Add(this.groupEndCap);
			this.tabPen.Controls.Add(this.groupStartCap);
			this.tabPen.Controls.Add(this.lblPenPixels);
			this.tabPen.Controls.Add(this.numericPenWidth);
			this.tabPen.Controls.Add(this.lblPenWidth);
			this.tabPen.Location = new System.Drawing.Point(4, 22);
			this.tabPen.Name = "tabPen";
			this.tabPen.Size = new System.Drawing.Size(496, 274);
			this.tabPen.TabIndex = 1;
			this.tabPen.Text = "Pen";
			// 
			// tabBrush
			// 
			this.tabBrush.Controls.Add(this.lblPatternPixels);
			this.tabBrush.Controls.Add(this.numericPatternHeight);
			this.tabBrush.Controls.Add(this.lblPatternBy);
			this.tabBrush.Controls.Add(this.numericPatternWidth);
			this.tabBrush.Controls.Add(this.checkUsePattern);
			this.tabBrush.Controls.Add(this.lblBackColor);
			this.tabBrush.Controls.Add(this.btnBackColor);
			this.tabBrush.Controls.Add(this.lblForeColor);
			this.tabBrush.Controls.Add(this.btnForeColor);
			this.tabBrush.Controls.Add(this.comboGradientMode);
			this.tabBrush.Controls.Add(this.lblGradientMode);
			this.tabBrush.Controls.Add(this.comboHatchStyle);
			this.tabBrush.Controls.Add(this.lblHatchStyle);
			this.tabBrush.Controls.Add(this.groupBrushType);
			this.tabBrush.Controls.Add(this.checkAdvancedBrush);
			this.tabBrush.Location = new System.Drawing.Point(4, 22);
			this.tabBrush.Name = "tabBrush";
			this.tabBrush.Size = new System.Drawing.Size(496, 274);
			this.tabBrush.TabIndex = 2;
			this.tabBrush.Text = "Brush";
			// 
			// groupShapes
			// 
			this.groupShapes.Controls.Add(this.radioPolygon);
			this.groupShapes.Controls.Add(this.radioEllipse);
			this.groupShapes.Controls.Add(this.radioRectangle);
			this.groupShapes.Controls.Add(this.radioClosedCurve);
			this.groupShapes.Controls.Add(this.radioArc);
			this.groupShapes.Controls.Add(this.radioCurve);
			this.groupShapes.Controls.Add(this.radioLine);
			this.groupShapes.Controls.Add(this.radioFreehand);
			this.groupShapes.Location = new System.Drawing.Point(8, 8);
			this.groupShapes.Name = "groupShapes";
			this.groupShapes.Size = new System.Drawing.Size(236, 112);
			this.groupShapes.TabIndex = 0;
			this.groupShapes.TabStop = false;
			this.groupShapes.Text = "Draw with";
			// 
			// radioFreehand
			// 
			this.radioFreehand.Checked = true;
			this.radioFreehand.Location = new System.Drawing.Point(12, 20);
			this.radioFreehand.Name = "radioFreehand";
			this.radioFreehand.Size = new System.Drawing.Size(104, 20);
			this.radioFreehand.TabIndex = 0;
			this.radioFreehand.TabStop = true;
			this.radioFreehand.Text = "Freehand";
			// 
			// radioLine
			// 
			this.radioLine.Location = new System.Drawing.Point(12, 42);
			this.radioLine.Name = "radioLine";
			this.radioLine.Size = new System.Drawing.Size(104, 20);
			this.radioLine.TabIndex = 1;
			this.radioLine.Text = "Line";
			// 
			// radioCurve
			// 
			this.radioCurve.Location = new System.Drawing.Point(12, 64);
			this.radioCurve.Name = "radioCurve";
			this.radioCurve.Size = new System.Drawing.Size(104, 20);
			this.radioCurve.TabIndex = 2;
			this.radioCurve.Text = "Curve";
			// 
			// radioArc
			// 
			this.radioArc.Location = new System.Drawing.Point(12, 86);
			this.radioArc.Name = "radioArc";
			this.radioArc.Size = new System.Drawing.Size(104, 20);
			this.radioArc.TabIndex = 3;
			this.radioArc.Text = "Arc";
			// 
			// radioClosedCurve
			// 
			this.radioClosedCurve.Location = new System.Drawing.Point(124, 20);
			this.radioClosedCurve.Name = "radioClosedCurve";
			this.radioClosedCurve.Size = new System.Drawing.Size(104, 20);
			this.radioClosedCurve.TabIndex = 4;
			this.radioClosedCurve.Text = "Closed Curve";
			// 
			// radioRectangle
			// 
			this.radioRectangle.Location = new System.Drawing.Point(124, 42);
			this.radioRectangle.Name = "radioRectangle";
			this.radioRectangle.Size = new System.Drawing.Size(104, 20);
			this.radioRectangle.TabIndex = 5;
			this.radioRectangle.Text = "Rectangle";
			// 
			// radioEllipse
			// 
			this.radioEllipse.Location = new System.Drawing.Point(124, 64);
			this.radioEllipse.Name = "radioEllipse";
			this.radioEllipse.Size = new System.Drawing.Size(104, 20);
			this.radioEllipse.TabIndex = 6;
			this.radioEllipse.Text = "Ellipse";
			// 
			// radioPolygon
			// 
			this.radioPolygon.Location = new System.Drawing.Point(124, 86);
			this.radioPolygon.Name = "radioPolygon";
			this.radioPolygon.Size = new System.Drawing.Size(104, 20);
			this.radioPolygon.TabIndex = 7;
			this.radioPolygon.Text = "Polygon";
			// 
			// groupShapeFill
			// 
			this.groupShapeFill.Controls.Add(this.radioShapeFilled);
			this.groupShapeFill.Controls.Add(this.radioShapeOutline);
			this.groupShapeFill.Location = new System.Drawing.Point(252, 8);
			this.groupShapeFill.Name = "groupShapeFill";
			this.groupShapeFill.Size = new System.Drawing.Size(236, 68);
			this.groupShapeFill.TabIndex = 1;
			this.groupShapeFill.TabStop = false;
			this.groupShapeFill.Text = "Shapes are";
			// 
			// radioShapeOutline
			// 
			this.radioShapeOutline.Checked = true;
			this.radioShapeOutline.Location = new System.Drawing.Point(12, 20);
			this.radioShapeOutline.Name = "radioShapeOutline";
			this.radioShapeOutline.Size = new System.Drawing.Size(104, 20);
			this.radioShapeOutline.TabIndex = 0;
			this.radioShapeOutline.TabStop = true;
			this.radioShapeOutline.Text = "Outline";
			// 
			// radioShapeFilled
			// 
			this.radioShapeFilled.Location = new System.Drawing.Point(12, 42);
			this.radioShapeFilled.Name = "radioShapeFilled";
			this.radioShapeFilled.Size = new System.Drawing.Size(104, 20);
			this.radioShapeFilled.TabIndex = 1;
			this.radioShapeFilled.Text = "Filled";
			// 
			// groupStringArt
			// 
			this.groupStringArt.Controls.Add(this.radioStringArt);
			this.groupStringArt.Location = new System.Drawing.Point(252, 84);
			this.groupStringArt.Name = "groupStringArt";
			this.groupStringArt.Size = new System.Drawing.Size(236, 48);
			this.groupStringArt.TabIndex = 2;
			this.groupStringArt.TabStop = false;
			this.groupStringArt.Text = "Lines";
			// 
			// radioStringArt
			// 
			this.radioStringArt.AutoCheck = false;
			this.radioStringArt.Location = new System.Drawing.Point(12, 20);
			this.radioStringArt.Name = "radioStringArt";
			this.radioStringArt.Size = new System.Drawing.Size(216, 20);
			this.radioStringArt.TabIndex = 0;
			this.radioStringArt.Text = "String Art (with the Line)";
			// 
			// groupStartCap
			// 
			this.groupStartCap.Controls.Add(this.radioTriangle);
			this.groupStartCap.Controls.Add(this.radioSquareAnchor);
			this.groupStartCap.Controls.Add(this.radioRoundAnchor);
			this.groupStartCap.Controls.Add(this.radioDiamondAnchor);
			this.groupStartCap.Controls.Add(this.radioArrowAnchor);
			this.groupStartCap.Controls.Add(this.radioStartRound);
			this.groupStartCap.Controls.Add(this.radioStartSquare);
			this.groupStartCap.Controls.Add(this.radioStartFlat);
			this.groupStartCap.Location = new System.Drawing.Point(8, 44);
			this.groupStartCap.Name = "groupStartCap";
			this.groupStartCap.Size = new System.Drawing.Size(236, 112);
			this.groupStartCap.TabIndex = 2;
			this.groupStartCap.TabStop = false;
			this.groupStartCap.Text = "Start of the line";
			// 
			// radioStartFlat
			// 
			this.radioStartFlat.Checked = true;
			this.radioStartFlat.Location = new System.Drawing.Point(12, 20);
			this.radioStartFlat.Name = "radioStartFlat";
			this.radioStartFlat.Size = new System.Drawing.Size(104, 20);
			this.radioStartFlat.TabIndex = 0;
			this.radioStartFlat.TabStop = true;
			this.radioStartFlat.Text = "Flat";
			// 
			// radioStartSquare
			// 
			this.radioStartSquare.Location = new System.Drawing.Point(12, 42);
			this.radioStartSquare.Name = "radioStartSquare";
			this.radioStartSquare.Size = new System.Drawing.Size(104, 20);
			this.radioStartSquare.TabIndex = 1;
			this.radioStartSquare.Text = "Square";
			// 
			// radioStartRound
			// 
			this.radioStartRound.Location = new System.Drawing.Point(12, 64);
			this.radioStartRound.Name = "radioStartRound";
			this.radioStartRound.Size = new System.Drawing.Size(104, 20);
			this.radioStartRound.TabIndex = 2;
			this.radioStartRound.Text = "Round";
			// 
			// radioArrowAnchor
			// 
			this.radioArrowAnchor.Location = new System.Drawing.Point(12, 86);
			this.radioArrowAnchor.Name = "radioArrowAnchor";
			this.radioArrowAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioArrowAnchor.TabIndex = 3;
			this.radioArrowAnchor.Text = "Arrow";
			// 
			// radioDiamondAnchor
			// 
			this.radioDiamondAnchor.Location = new System.Drawing.Point(124, 20);
			this.radioDiamondAnchor.Name = "radioDiamondAnchor";
			this.radioDiamondAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioDiamondAnchor.TabIndex = 4;
			this.radioDiamondAnchor.Text = "Diamond";
			// 
			// radioRoundAnchor
			// 
			this.radioRoundAnchor.Location = new System.Drawing.Point(124, 42);
			this.radioRoundAnchor.Name = "radioRoundAnchor";
			this.radioRoundAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioRoundAnchor.TabIndex = 5;
			this.radioRoundAnchor.Text = "Round Anchor";
			// 
			// radioSquareAnchor
			// 
			this.radioSquareAnchor.Location = new System.Drawing.Point(124, 64);
			this.radioSquareAnchor.Name = "radioSquareAnchor";
			this.radioSquareAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioSquareAnchor.TabIndex = 6;
			this.radioSquareAnchor.Text = "Square Anchor";
			// 
			// radioTriangle
			// 
			this.radioTriangle.Location = new System.Drawing.Point(124, 86);
			this.radioTriangle.Name = "radioTriangle";
			this.radioTriangle.Size = new System.Drawing.Size(104, 20);
			this.radioTriangle.TabIndex = 7;
			this.radioTriangle.Text = "Triangle";
			// 
			// groupEndCap
			// 
			this.groupEndCap.Controls.Add(this.radioEndTriangle);
			this.groupEndCap.Controls.Add(this.radioEndSquareAnchor);
			this.groupEndCap.Controls.Add(this.radioEndRoundAnchor);
			this.groupEndCap.Controls.Add(this.radioEndDiamond);
			this.groupEndCap.Controls.Add(this.radioEndArrowAnchor);
			this.groupEndCap.Controls.Add(this.radioEndRound);
			this.groupEndCap.Controls.Add(this.radioEndSquare);
			this.groupEndCap.Controls.Add(this.radioEndFlat);
			this.groupEndCap.Location = new System.Drawing.Point(252, 44);
			this.groupEndCap.Name = "groupEndCap";
			this.groupEndCap.Size = new System.Drawing.Size(236, 112);
			this.groupEndCap.TabIndex = 3;
			this.groupEndCap.TabStop = false;
			this.groupEndCap.Text = "End of the line";
			// 
			// radioEndFlat
			// 
			this.radioEndFlat.Checked = true;
			this.radioEndFlat.Location = new System.Drawing.Point(12, 20);
			this.radioEndFlat.Name = "radioEndFlat";
			this.radioEndFlat.Size = new System.Drawing.Size(104, 20);
			this.radioEndFlat.TabIndex = 0;
			this.radioEndFlat.TabStop = true;
			this.radioEndFlat.Text = "Flat";
			// 
			// radioEndSquare
			// 
			this.radioEndSquare.Location = new System.Drawing.Point(12, 42);
			this.radioEndSquare.Name = "radioEndSquare";
			this.radioEndSquare.Size = new System.Drawing.Size(104, 20);
			this.radioEndSquare.TabIndex = 1;
			this.radioEndSquare.Text = "Square";
			// 
			// radioEndRound
			// 
			this.radioEndRound.Location = new System.Drawing.Point(12, 64);
			this.radioEndRound.Name = "radioEndRound";
			this.radioEndRound.Size = new System.Drawing.Size(104, 20);
			this.radioEndRound.TabIndex = 2;
			this.radioEndRound.Text = "Round";
			// 
			// radioEndArrowAnchor
			// 
			this.radioEndArrowAnchor.Location = new System.Drawing.Point(12, 86);
			this.radioEndArrowAnchor.Name = "radioEndArrowAnchor";
			this.radioEndArrowAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioEndArrowAnchor.TabIndex = 3;
			this.radioEndArrowAnchor.Text = "Arrow";
			// 
			// radioEndDiamond
			// 
			this.radioEndDiamond.Location = new System.Drawing.Point(124, 20);
			this.radioEndDiamond.Name = "radioEndDiamond";
			this.radioEndDiamond.Size = new System.Drawing.Size(104, 20);
			this.radioEndDiamond.TabIndex = 4;
			this.radioEndDiamond.Text = "Diamond";
			// 
			// radioEndRoundAnchor
			// 
			this.radioEndRoundAnchor.Location = new System.Drawing.Point(124, 42);
			this.radioEndRoundAnchor.Name = "radioEndRoundAnchor";
			this.radioEndRoundAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioEndRoundAnchor.TabIndex = 5;
			this.radioEndRoundAnchor.Text = "Round Anchor";
			// 
			// radioEndSquareAnchor
			// 
			this.radioEndSquareAnchor.Location = new System.Drawing.Point(124, 64);
			this.radioEndSquareAnchor.Name = "radioEndSquareAnchor";
			this.radioEndSquareAnchor.Size = new System.Drawing.Size(104, 20);
			this.radioEndSquareAnchor.TabIndex = 6;
			this.radioEndSquareAnchor.Text = "Square Anchor";
			// 
			// radioEndTriangle
			// 
			this.radioEndTriangle.Location = new System.Drawing.Point(124, 86);
			this.radioEndTriangle.Name = "radioEndTriangle";
			this.radioEndTriangle.Size = new System.Drawing.Size(104, 20);
			this.radioEndTriangle.TabIndex = 7;
			this.radioEndTriangle.Text = "Triangle";
			// 
			// groupDashStyle
			// 
			this.groupDashStyle.Controls.Add(this.radioSolid);
			this.groupDashStyle.Controls.Add(this.radioDot);
			this.groupDashStyle.Controls.Add(this.radioDashDotDot);
			this.groupDashStyle.Controls.Add(this.radioDashDot);
			this.groupDashStyle.Controls.Add(this.radioDash);
			this.groupDashStyle.Location = new System.Drawing.Point(8, 164);
			this.groupDashStyle.Name = "groupDashStyle";
			this.groupDashStyle.Size = new System.Drawing.Size(236, 90);
			this.groupDashStyle.TabIndex = 4;
			this.groupDashStyle.TabStop = false;
			this.groupDashStyle.Text = "Dash style";
			// 
			// radioDash
			// 
			this.radioDash.Location = new System.Drawing.Point(12, 20);
			this.radioDash.Name = "radioDash";
			this.radioDash.Size = new System.Drawing.Size(104, 20);
			this.radioDash.TabIndex = 0;
			this.radioDash.Text = "Dash";
			// 
			// radioDashDot
			// 
			this.radioDashDot.Location = new System.Drawing.Point(12, 42);
			this.radioDashDot.Name = "radioDashDot";
			this.radioDashDot.Size = new System.Drawing.Size(104, 20);
			this.radioDashDot.TabIndex = 1;
			this.radioDashDot.Text = "Dash Dot";
			// 
			// radioDashDotDot
			// 
			this.radioDashDotDot.Location = new System.Drawing.Point(12, 64);
			this.radioDashDotDot.Name = "radioDashDotDot";
			this.radioDashDotDot.Size = new System.Drawing.Size(104, 20);
			this.radioDashDotDot.TabIndex = 2;
			this.radioDashDotDot.Text = "Dash Dot Dot";
			// 
			// radioDot
			// 
			this.radioDot.Location = new System.Drawing.Point(124, 20);
			this.radioDot.Name = "radioDot";
			this.radioDot.Size = new System.Drawing.Size(104, 20);
			this.radioDot.TabIndex = 3;
			this.radioDot.Text = "Dot";
			// 
			// radioSolid
			// 
			this.radioSolid.Checked = true;
			this.radioSolid.Location = new System.Drawing.Point(124, 42);
			this.radioSolid.Name = "radioSolid";
			this.radioSolid.Size = new System.Drawing.Size(104, 20);
			this.radioSolid.TabIndex = 4;
			this.radioSolid.TabStop = true;
			this.radioSolid.Text = "Solid";
			// 
			// groupDashCap
			// 
			this.groupDashCap.Controls.Add(this.radioDashCapTriangle);
			this.groupDashCap.Controls.Add(this.radioDashCapRound);
			this.groupDashCap.Controls.Add(this.radioDashCapFlat);
			this.groupDashCap.Location = new System.Drawing.Point(252, 164);
			this.groupDashCap.Name = "groupDashCap";
			this.groupDashCap.Size = new System.Drawing.Size(236, 90);
			this.groupDashCap.TabIndex = 5;
			this.groupDashCap.TabStop = false;
			this.groupDashCap.Text = "Dash ends";
			// 
			// radioDashCapFlat
			// 
			this.radioDashCapFlat.Checked = true;
			this.radioDashCapFlat.Location = new System.Drawing.Point(12, 20);
			this.radioDashCapFlat.Name = "radioDashCapFlat";
			this.radioDashCapFlat.Size = new System.Drawing.Size(104, 20);
			this.radioDashCapFlat.TabIndex = 0;
			this.radioDashCapFlat.TabStop = true;
			this.radioDashCapFlat.Text = "Flat";
			// 
			// radioDashCapRound
			// 
			this.radioDashCapRound.Location = new System.Drawing.Point(12, 42);
			this.radioDashCapRound.Name = "radioDashCapRound";
			this.radioDashCapRound.Size = new System.Drawing.Size(104, 20);
			this.radioDashCapRound.TabIndex = 1;
			this.radioDashCapRound.Text = "Round";
			// 
			// radioDashCapTriangle
			// 
			this.radioDashCapTriangle.Location = new System.Drawing.Point(12, 64);
			this.radioDashCapTriangle.Name = "radioDashCapTriangle";
			this.radioDashCapTriangle.Size = new System.Drawing.Size(104, 20);
			this.radioDashCapTriangle.TabIndex = 2;
			this.radioDashCapTriangle.Text = "Triangle";
			// 
			// groupBrushType
			// 
			this.groupBrushType.Controls.Add(this.radioGradientBrush);
			this.groupBrushType.Controls.Add(this.radioHatchBrush);
			this.groupBrushType.Controls.Add(this.radioSolidBrush);
			this.groupBrushType.Location = new System.Drawing.Point(8, 36);
			this.groupBrushType.Name = "groupBrushType";
			this.groupBrushType.Size = new System.Drawing.Size(160, 90);
			this.groupBrushType.TabIndex = 1;
			this.groupBrushType.TabStop = false;
			this.groupBrushType.Text = "Kind of brush";
			// 
			// radioSolidBrush
			// 
			this.radioSolidBrush.Location = new System.Drawing.Point(12, 20);
			this.radioSolidBrush.Name = "radioSolidBrush";
			this.radioSolidBrush.Size = new System.Drawing.Size(104, 20);
			this.radioSolidBrush.TabIndex = 0;
			this.radioSolidBrush.Text = "Solid";
			this.radioSolidBrush.CheckedChanged += new System.EventHandler(this.BrushControls_Changed);
			// 
			// radioHatchBrush
			// 
			this.radioHatchBrush.Checked = true;
			this.radioHatchBrush.Location = new System.Drawing.Point(12, 42);
			this.radioHatchBrush.Name = "radioHatchBrush";
			this.radioHatchBrush.Size = new System.Drawing.Size(104, 20);
			this.radioHatchBrush.TabIndex = 1;
			this.radioHatchBrush.TabStop = true;
			this.radioHatchBrush.Text = "Hatch";
			this.radioHatchBrush.CheckedChanged += new System.EventHandler(this.BrushControls_Changed);
			// 
			// radioGradientBrush
			// 
			this.radioGradientBrush.Location = new System.Drawing.Point(12, 64);
			this.radioGradientBrush.Name = "radioGradientBrush";
			this.radioGradientBrush.Size = new System.Drawing.Size(104, 20);
			this.radioGradientBrush.TabIndex = 2;
			this.radioGradientBrush.Text = "Gradient";
			this.radioGradientBrush.CheckedChanged += new System.EventHandler(this.BrushControls_Changed);
			// 
			// lblShapesHint
			// 
			this.lblShapesHint.Location = new System.Drawing.Point(8, 132);
			this.lblShapesHint.Name = "lblShapesHint";
			this.lblShapesHint.Size = new System.Drawing.Size(480, 48);
			this.lblShapesHint.TabIndex = 3;
			this.lblShapesHint.Text = "Pick what to draw, then drag on your drawing. Filled shapes use your color, or the special brush on the Brush page. String Art works with the Line: click it again to turn it off.";
			// 
			// lblPenWidth
			// 
			this.lblPenWidth.Location = new System.Drawing.Point(8, 12);
			this.lblPenWidth.Name = "lblPenWidth";
			this.lblPenWidth.Size = new System.Drawing.Size(72, 20);
			this.lblPenWidth.TabIndex = 0;
			this.lblPenWidth.Text = "Pen width:";
			// 
			// numericPenWidth
			// 
			this.numericPenWidth.Location = new System.Drawing.Point(84, 10);
			this.numericPenWidth.Maximum = new System.Decimal(new int[] {100, 0, 0, 0});
			this.numericPenWidth.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numericPenWidth.Name = "numericPenWidth";
			this.numericPenWidth.Size = new System.Drawing.Size(64, 20);
			this.numericPenWidth.TabIndex = 1;
			this.numericPenWidth.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			// 
			// lblPenPixels
			// 
			this.lblPenPixels.Location = new System.Drawing.Point(156, 12);
			this.lblPenPixels.Name = "lblPenPixels";
			this.lblPenPixels.Size = new System.Drawing.Size(60, 20);
			this.lblPenPixels.TabIndex = 6;
			this.lblPenPixels.Text = "pixels";
			// 
			// checkAdvancedBrush
			// 
			this.checkAdvancedBrush.Location = new System.Drawing.Point(8, 8);
			this.checkAdvancedBrush.Name = "checkAdvancedBrush";
			this.checkAdvancedBrush.Size = new System.Drawing.Size(320, 20);
			this.checkAdvancedBrush.TabIndex = 0;
			this.checkAdvancedBrush.Text = "Use a special brush";
			this.checkAdvancedBrush.CheckedChanged += new System.EventHandler(this.BrushControls_Changed);
			// 
			// lblHatchStyle
			// 
			this.lblHatchStyle.Location = new System.Drawing.Point(180, 46);
			this.lblHatchStyle.Name = "lblHatchStyle";
			this.lblHatchStyle.Size = new System.Drawing.Size(88, 20);
			this.lblHatchStyle.TabIndex = 2;
			this.lblHatchStyle.Text = "Hatch style:";
			// 
			// comboHatchStyle
			// 
			this.comboHatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboHatchStyle.Location = new System.Drawing.Point(272, 44);
			this.comboHatchStyle.MaxDropDownItems = 12;
			this.comboHatchStyle.Name = "comboHatchStyle";
			this.comboHatchStyle.Size = new System.Drawing.Size(200, 21);
			this.comboHatchStyle.TabIndex = 3;
			// 
			// lblGradientMode
			// 
			this.lblGradientMode.Location = new System.Drawing.Point(180, 78);
			this.lblGradientMode.Name = "lblGradientMode";
			this.lblGradientMode.Size = new System.Drawing.Size(88, 20);
			this.lblGradientMode.TabIndex = 4;
			this.lblGradientMode.Text = "Gradient:";
			// 
			// comboGradientMode
			// 
			this.comboGradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGradientMode.Location = new System.Drawing.Point(272, 76);
			this.comboGradientMode.Name = "comboGradientMode";
			this.comboGradientMode.Size = new System.Drawing.Size(200, 21);
			this.comboGradientMode.TabIndex = 5;
			// 
			// btnForeColor
			// 
			this.btnForeColor.Location = new System.Drawing.Point(8, 140);
			this.btnForeColor.Name = "btnForeColor";
			this.btnForeColor.Size = new System.Drawing.Size(112, 23);
			this.btnForeColor.TabIndex = 6;
			this.btnForeColor.Text = "Front Color...";
			this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
			// 
			// lblForeColor
			// 
			this.lblForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblForeColor.Location = new System.Drawing.Point(124, 140);
			this.lblForeColor.Name = "lblForeColor";
			this.lblForeColor.Size = new System.Drawing.Size(40, 23);
			this.lblForeColor.TabIndex = 7;
			// 
			// btnBackColor
			// 
			this.btnBackColor.Location = new System.Drawing.Point(180, 140);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(112, 23);
			this.btnBackColor.TabIndex = 8;
			this.btnBackColor.Text = "Back Color...";
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// lblBackColor
			// 
			this.lblBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBackColor.Location = new System.Drawing.Point(296, 140);
			this.lblBackColor.Name = "lblBackColor";
			this.lblBackColor.Size = new System.Drawing.Size(40, 23);
			this.lblBackColor.TabIndex = 9;
			// 
			// checkUsePattern
			// 
			this.checkUsePattern.Location = new System.Drawing.Point(8, 182);
			this.checkUsePattern.Name = "checkUsePattern";
			this.checkUsePattern.Size = new System.Drawing.Size(200, 20);
			this.checkUsePattern.TabIndex = 10;
			this.checkUsePattern.Text = "Repeat the gradient in tiles of";
			this.checkUsePattern.CheckedChanged += new System.EventHandler(this.BrushControls_Changed);
			// 
			// numericPatternWidth
			// 
			this.numericPatternWidth.Location = new System.Drawing.Point(212, 182);
			this.numericPatternWidth.Maximum = new System.Decimal(new int[] {1000, 0, 0, 0});
			this.numericPatternWidth.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numericPatternWidth.Name = "numericPatternWidth";
			this.numericPatternWidth.Size = new System.Drawing.Size(56, 20);
			this.numericPatternWidth.TabIndex = 11;
			this.numericPatternWidth.Value = new System.Decimal(new int[] {40, 0, 0, 0});
			// 
			// lblPatternBy
			// 
			this.lblPatternBy.Location = new System.Drawing.Point(272, 184);
			this.lblPatternBy.Name = "lblPatternBy";
			this.lblPatternBy.Size = new System.Drawing.Size(16, 20);
			this.lblPatternBy.TabIndex = 12;
			this.lblPatternBy.Text = "x";
			// 
			// numericPatternHeight
			// 
			this.numericPatternHeight.Location = new System.Drawing.Point(290, 182);
			this.numericPatternHeight.Maximum = new System.Decimal(new int[] {1000, 0, 0, 0});
			this.numericPatternHeight.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numericPatternHeight.Name = "numericPatternHeight";
			this.numericPatternHeight.Size = new System.Drawing.Size(56, 20);
			this.numericPatternHeight.TabIndex = 13;
			this.numericPatternHeight.Value = new System.Decimal(new int[] {40, 0, 0, 0});
			// 
			// lblPatternPixels
			// 
			this.lblPatternPixels.Location = new System.Drawing.Point(352, 184);
			this.lblPatternPixels.Name = "lblPatternPixels";
			this.lblPatternPixels.Size = new System.Drawing.Size(60, 20);
			this.lblPatternPixels.TabIndex = 14;
			this.lblPatternPixels.Text = "pixels";
			// 
			// colorDialogFore
			// 
			this.colorDialogFore.FullOpen = true;
			// 
			// colorDialogBack
			// 
			this.colorDialogBack.FullOpen = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(352, 318);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(437, 318);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// ToolSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 352);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToolSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tool Box";
			this.VisibleChanged += new System.EventHandler(this.ToolSettings_VisibleChanged);
			this.tabControl.ResumeLayout(false);
			this.tabShapes.ResumeLayout(false);
			this.tabPen.ResumeLayout(false);
			this.tabBrush.ResumeLayout(false);
			this.groupShapes.ResumeLayout(false);
			this.groupShapeFill.ResumeLayout(false);
			this.groupStringArt.ResumeLayout(false);
			this.groupStartCap.ResumeLayout(false);
			this.groupEndCap.ResumeLayout(false);
			this.groupDashStyle.ResumeLayout(false);
			this.groupDashCap.ResumeLayout(false);
			this.groupBrushType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericPenWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericPatternWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericPatternHeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The code of the checked radio among count radios of radioStyleArray from first on,
		/// counting from 1.
		/// </summary>
		private int CheckedCode(int first, int count)
		{
			// Only the given slice is scanned, and the first checked radio wins. The radios of one
			// group share a GroupBox, so at most one of them is normally checked.
			for (int i = 0; i < count; i++)
			{
				if (this.radioStyleArray[first + i].Checked)
				{
					return i + 1;
				}
			}
			// Reached only when every radio of the slice has been unchecked, for example by code
			// that sets Checked directly.
			return 0;
		}

		/// <summary>
		/// String Art is a radio that a click turns on and off. It sits in a group of its own, so
		/// the shape radios leave it alone. The toggle is done here rather than in a Click handler
		/// because Mono already flips a radio whose AutoCheck is off, and .NET does not.
		/// </summary>
		private class ToggleRadioButton : System.Windows.Forms.RadioButton
		{
			protected override void OnClick(System.EventArgs e)
			{
				// base.OnClick is not called, so no Click handlers run for this button.
				// CheckedChanged is still raised through the Checked setter.
				this.Checked = !this.Checked;
			}
		}

		/// <summary>
		/// Mono does not hide the page that was in view when SelectedIndex changes while the
		/// dialog is hidden, so each page is selected once on showing (each selection hides the
		/// page before it) and then the chosen one again.
		/// </summary>
		private void ToolSettings_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
			{
				// For example, with three pages and page 2 chosen, pages 0, 1 and 2 are selected
				// in turn, and then 2 is selected again.
				int page = this.tabControl.SelectedIndex;
				for (int i = 0; i < this.tabControl.TabCount; i++)
				{
					this.tabControl.SelectedIndex = i;
				}
				this.tabControl.SelectedIndex = page;
			}
		}

		private void BrushControls_Changed(object sender, System.EventArgs e)
		{
			UpdateBrushControls();
		}

		/// <summary>
		/// Only the settings that the chosen brush uses can be changed.
		/// </summary>
		private void UpdateBrushControls()
		{
			bool isOn = this.checkAdvancedBrush.Checked;
			// Both hatch and gradient use two colours; a solid brush uses none of its own.
			bool isTwoColor = isOn && !this.radioSolidBrush.Checked;
			bool isGradientOn = isOn && this.radioGradientBrush.Checked;
			this.groupBrushType.Enabled = isOn;
			this.lblHatchStyle.Enabled = isOn && this.radioHatchBrush.Checked;
			this.comboHatchStyle.Enabled = isOn && this.radioHatchBrush.Checked;
			this.lblGradientMode.Enabled = isGradientOn;
			this.comboGradientMode.Enabled = isGradientOn;
			this.btnForeColor.Enabled = isTwoColor;
			this.btnBackColor.Enabled = isTwoColor;
			this.checkUsePattern.Enabled = isGradientOn;
			// For example, with the special brush on, Gradient chosen and tiling off, the gradient
			// list, both colour buttons and the tiling check box are enabled. The tile sizes and
			// the hatch list stay disabled.
			this.numericPatternWidth.Enabled = isGradientOn && this.checkUsePattern.Checked;
			this.numericPatternHeight.Enabled = isGradientOn && this.checkUsePattern.Checked;
			this.lblPatternBy.Enabled = isGradientOn && this.checkUsePattern.Checked;
			this.lblPatternPixels.Enabled = isGradientOn && this.checkUsePattern.Checked;
		}

		private void btnForeColor_Click(object sender, System.EventArgs e)
		{
			// The dialog opens on the current colour, so Cancel leaves everything as it was.
			this.colorDialogFore.Color = foreGroundColor;
			if (DialogResult.OK == this.colorDialogFore.ShowDialog())
			{
				foreGroundColor = this.colorDialogFore.Color;
				// From here on, tsColor no longer moves the front colour.
				isForeChosen = true;
				this.lblForeColor.BackColor = foreGroundColor;
			}
		}

		private void btnBackColor_Click(object sender, System.EventArgs e)
		{
			// The back colour never follows tsColor; it stays white until the user picks another.
			this.colorDialogBack.Color = backGroundColor;
			if (DialogResult.OK == this.colorDialogBack.ShowDialog())
			{
				backGroundColor = this.colorDialogBack.Color;
				this.lblBackColor.BackColor = backGroundColor;
			}
		}
	}
}
