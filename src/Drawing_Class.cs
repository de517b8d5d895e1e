/*
 * Holds the drawing settings that one canvas shares with the tool panels: the current color, the
 * pen width and numeric cap and dash codes, the brush options, the font, and radio buttons that
 * stand for the chosen shape and line style. The constructor stores the color, then Initialize
 * creates the radios and the text and font dialogs, then SetUp groups the radios into arrays and
 * seeds default pen codes. Drawing code asks SimplePen, SimpleBrush or the pattern-brush getters
 * for GDI+ objects built from these settings. The pen, solid brush and hatch brush are rebuilt on
 * each call and the old one is disposed, while the gradient brush is kept until LGbrushDispose.
 * ShowTextForm passes typed text on to a ChildForm.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PainterBeta
{
	/// <summary>
	/// Represents the Pen1 and Brush1 objects used in drawing,
	/// writing, array treatments as well as treatments performed
	/// on the whole image. Used to send data to the TextForm, etc.
	/// </summary>
	// CHOOSE PEN VALUES
	public partial class Drawing
	{
		/// <summary>
		/// Created once in Initialize and given this Drawing, so every ShowTextForm call reuses the
		/// same text form; Color1 copies colors into it once it exists.
		/// </summary>
		private TextForm tf;
		private System.Windows.Forms.FontDialog fd;

		public System.Windows.Forms.RadioButton radioStartFlat;
		public System.Windows.Forms.RadioButton radioStartSquare;
		public System.Windows.Forms.RadioButton radioStartRound;
		public System.Windows.Forms.RadioButton radioArrowAnchor;
		public System.Windows.Forms.RadioButton radioDiamondAnchor;
		public System.Windows.Forms.RadioButton radioRoundAnchor;
		public System.Windows.Forms.RadioButton radioSquareAnchor;
		public System.Windows.Forms.RadioButton radioTriangle;

		public System.Windows.Forms.RadioButton radioEndFlat;
		public System.Windows.Forms.RadioButton radioEndSquare;
		public System.Windows.Forms.RadioButton radioEndRound;
		public System.Windows.Forms.RadioButton radioEndArrowAnchor;
		public System.Windows.Forms.RadioButton radioEndDiamond;
		public System.Windows.Forms.RadioButton radioEndRoundAnchor;
		public System.Windows.Forms.RadioButton radioEndSquareAnchor;
		public System.Windows.Forms.RadioButton radioEndTriangle;

		public System.Windows.Forms.RadioButton radioDash;
		public System.Windows.Forms.RadioButton radioDashDot;
		public System.Windows.Forms.RadioButton radioDashDotDot;
		public System.Windows.Forms.RadioButton radioDot;
		public System.Windows.Forms.RadioButton radioSolid;

		public System.Windows.Forms.RadioButton radioDashCapFlat;
		public System.Windows.Forms.RadioButton radioDashCapRound;
		public System.Windows.Forms.RadioButton radioDashCapTriangle;

		// CHOOSE SHAPES & LINES
		public System.Windows.Forms.RadioButton radioFreehand;
		public System.Windows.Forms.RadioButton radioLine;
		public System.Windows.Forms.RadioButton radioCurve;
		public System.Windows.Forms.RadioButton radioArc;
		public System.Windows.Forms.RadioButton radioClosedCurve;
		public System.Windows.Forms.RadioButton radioRectangle;
		public System.Windows.Forms.RadioButton radioEllipse;
		public System.Windows.Forms.RadioButton radioPolygon;

		public System.Windows.Forms.RadioButton radioShapeOutline;
		public System.Windows.Forms.RadioButton radioShapeFilled;

		public System.Windows.Forms.RadioButton radioStringArt;

		string theMessage;

		/// <summary>
		/// Both arrays are filled in SetUp from the radios Initialize creates. Within each group
		/// the order follows the codes of the Set switches below, e.g. radioStyleArray[3] is the
		/// arrow start cap, which is code 4.
		/// </summary>
		public System.Windows.Forms.RadioButton[] radioStyleArray;
		public System.Windows.Forms.RadioButton[] radioShapesArray;

		//Drawing Tools
		int selectedIndex;
		/// <summary>
		/// color1 drives pens, solid brushes and the text form; the foreground and background pair
		/// is used only by the hatch and gradient brushes.
		/// </summary>
		Color color1, colorForeground, colorBackground;
		Pen pen1;
		float penWidthf;
		/// <summary>
		/// Codes as taken by SetPen1: caps 1 to 8, dash style 1 to 5, dash cap 1 to 3; any other
		/// number falls back to Flat or Solid when the pen is built.
		/// </summary>
		int intStartCap, intEndCap, intDashStyle, intDashCap;
		SolidBrush sbrush1;
		/// <summary>
		/// Owned here and replaced on each GetHatchBrush call; lgbrush instead stays cached until
		/// LGbrushDispose clears it.
		/// </summary>
		HatchBrush hbrush;
		LinearGradientBrush lgbrush;
		HatchStyle hstyle;
		LinearGradientMode lgmode;
		Rectangle patternRect;
		bool usePatternRect, useAdvancedBrush, useSolidBrush, 
			isHatch, isGradient;
		Font theFont;

		/// <summary>
		/// Order matters: Color1 is set while tf is still null, so the setter skips the text form.
		/// SetUp must follow Initialize because its arrays copy the radio references, which would
		/// still be null before Initialize creates them.
		/// </summary>
		public Drawing(Color childColor)
		{
			Color1 = childColor;
			Initialize();
			SetUp();
		}

		//Initialize class members and objects
		void Initialize()
		{
			//font dialog
			tf = new TextForm(this);
			// Hides Apply, color, effects and help, so this dialog only offers a face, style and
			// size.
			fd = new FontDialog(); 
			fd.ShowApply = false;
			fd.ShowColor = false;
			fd.ShowEffects = false;
			fd.ShowHelp = false;

			//START CAP SELECTORS
			this.radioStartFlat = new System.Windows.Forms.RadioButton();  //LineStartFlat
			// One radio per group starts checked, matching the codes SetUp passes to SetPen1: Flat
			// start and end caps, Solid dash, Flat dash cap, and Freehand with Outline for shapes.
			this.radioStartFlat.Checked = true;
			this.radioStartFlat.Name = "radioStartFlat";

			this.radioStartSquare = new System.Windows.Forms.RadioButton();  //LineStartSquare
			this.radioStartSquare.Name = "radioStartSquare";

			this.radioStartRound = new System.Windows.Forms.RadioButton();  //LineStartRound
			this.radioStartRound.Name = "radioStartRound";

			this.radioArrowAnchor = new System.Windows.Forms.RadioButton();  //LineArrowAnchor
			this.radioArrowAnchor.Name = "radioArrowAnchor";

			this.radioDiamondAnchor = new System.Windows.Forms.RadioButton();
			this.radioDiamondAnchor.Name = "radioDiamondAnchor";

			this.radioRoundAnchor = new System.Windows.Forms.RadioButton();
			this.radioRoundAnchor.Name = "radioRoundAnchor";

			this.radioSquareAnchor = new System.Windows.Forms.RadioButton();
			this.radioSquareAnchor.Name = "radioSquareAnchor";

			this.radioTriangle = new System.Windows.Forms.RadioButton();
			this.radioTriangle.Name = "radioTriangle";

			//END CAP SELECTORS

			this.radioEndFlat = new System.Windows.Forms.RadioButton();  //LineEndFlat
			this.radioEndFlat.Checked = true;
			this.radioEndFlat.Name = "radioEndFlat";


			this.radioEndSquare = new System.Windows.Forms.RadioButton();  //LineEndSquare
			this.radioEndSquare.Name = "radioEndSquare";

			this.radioEndRound = new System.Windows.Forms.RadioButton();  //LineEndRound
			this.radioEndRound.Name = "radioEndRound";

			this.radioEndArrowAnchor = new System.Windows.Forms.RadioButton(); 
			this.radioEndArrowAnchor.Name = "radioEndArrowAnchor";

			this.radioEndDiamond = new System.Windows.Forms.RadioButton(); 
			this.radioEndDiamond.Name = "radioEndDiamond";

			this.radioEndRoundAnchor = new System.Windows.Forms.RadioButton();  
			this.radioEndRoundAnchor.Name = "radioEndRoundAnchor";

			this.radioEndSquareAnchor = new System.Windows.Forms.RadioButton(); 
			this.radioEndSquareAnchor.Name = "radioEndSquareAnchor";

			this.radioEndTriangle = new System.Windows.Forms.RadioButton();  
			this.radioEndTriangle.Name = "radioEndTriangle";

			//DASH STYLE SELECTORS
			this.radioDash = new System.Windows.Forms.RadioButton(); //LineDash
			this.radioDash.Name = "radioDash";

			this.radioDashDot = new System.Windows.Forms.RadioButton(); //LineDashDot
			this.radioDashDot.Name = "radioDashDot";

			this.radioDashDotDot = new System.Windows.Forms.RadioButton(); //LineDashDotDot
			this.radioDashDotDot.Name = "radioDashDotDot";

			this.radioDot = new System.Windows.Forms.RadioButton(); //LineDot
			this.radioDot.Name = "radioDot";

			this.radioSolid = new System.Windows.Forms.RadioButton(); //LineSolid
			this.radioSolid.Checked = true;
			this.radioSolid.Name = "radioSolid";


			//DASH SYYLE CAPS
			this.radioDashCapFlat = new System.Windows.Forms.RadioButton(); //LineDashCapFlat
			this.radioDashCapFlat.Checked = true;
			this.radioDashCapFlat.Name = "radioDashCapFlat";

			this.radioDashCapRound = new System.Windows.Forms.RadioButton(); //LineDashCapRound
			this.radioDashCapRound.Name = "radioDashCapRound";

			this.radioDashCapTriangle = new System.Windows.Forms.RadioButton(); //LineDashCapTriangle
			this.radioDashCapTriangle.Name = "radioDashCapTriangle";

			//LINES & CURVES
			this.radioFreehand = new System.Windows.Forms.RadioButton();
			this.radioFreehand.Checked = true;
			// The Name strings of radioFreehand, radioRectangle and radioShapeOutline are matched
			// literally in ResetShapesLinesDefault and SetDrawingForCrop; changing them here means
			// those resets no longer check these radios.
			this.radioFreehand.Name = "radioFreehand";

			this.radioLine = new System.Windows.Forms.RadioButton();
			this.radioLine.Name = "radioLine";

			this.radioCurve = new System.Windows.Forms.RadioButton();
			this.radioCurve.Name = "radioCurve";

			this.radioArc = new System.Windows.Forms.RadioButton();
			this.radioArc.Name = "radioArc";

			this.radioClosedCurve = new System.Windows.Forms.RadioButton();
			this.radioClosedCurve.Name = "radioClosedCurve";

			//SHAPES
			this.radioRectangle = new System.Windows.Forms.RadioButton();
			this.radioRectangle.Name = "radioRectangle";

			this.radioEllipse = new System.Windows.Forms.RadioButton();
			this.radioEllipse.Name = "radioEllipse";

			this.radioPolygon = new System.Windows.Forms.RadioButton();
			this.radioPolygon.Name = "radioPolygon";

			this.radioShapeOutline = new System.Windows.Forms.RadioButton();
			this.radioShapeOutline.Checked = true;
			this.radioShapeOutline.Name = "radioShapeOutline";

			this.radioShapeFilled = new System.Windows.Forms.RadioButton();
			this.radioShapeFilled.Name = "radioShapeFilled";

			this.radioStringArt = new System.Windows.Forms.RadioButton();
			this.radioStringArt.Name = "radioStringArt";
		}

		/// <summary>
		/// Groups the radios in the order ToolSettings uses, because ParentForm copies the two
		/// sets of arrays by position: 8 start caps, 8 end caps, 5 dash styles and 3 dash caps,
		/// then the 8 shapes, outline, filled and string art. A new canvas draws at once with a
		/// 2-pixel pen, the Flat/Solid codes below and a plain sans-serif font for text.
		/// </summary>
		void SetUp()
		{
			this.radioStyleArray = new System.Windows.Forms.RadioButton[]
			{
				this.radioStartFlat, this.radioStartSquare, this.radioStartRound, this.radioArrowAnchor,
				this.radioDiamondAnchor, this.radioRoundAnchor, this.radioSquareAnchor, this.radioTriangle,
				this.radioEndFlat, this.radioEndSquare, this.radioEndRound, this.radioEndArrowAnchor,
				this.radioEndDiamond, this.radioEndRoundAnchor, this.radioEndSquareAnchor, this.radioEndTriangle,
				this.radioDash, this.radioDashDot, this.radioDashDotDot, this.radioDot, this.radioSolid,
				this.radioDashCapFlat, this.radioDashCapRound, this.radioDashCapTriangle
			};

			this.radioShapesArray = new System.Windows.Forms.RadioButton[]
			{
				this.radioFreehand, this.radioLine, this.radioCurve, this.radioArc,
				this.radioClosedCurve, this.radioRectangle, this.radioEllipse, this.radioPolygon,
				this.radioShapeOutline, this.radioShapeFilled,
				this.radioStringArt
			};

			// The codes match the radios Initialize checks: Flat caps, Solid dash, Flat dash cap.
			this.SetPen1(2.0f, 1, 1, 5, 1);
			this.Font1 = new Font(FontFamily.GenericSansSerif, 14.0f);
		}

		//Properties
		public HatchStyle Hstyle
		{
			get{return hstyle;}
			set{hstyle = value;}
		}

		public LinearGradientMode Lgmode
		{
			get{return lgmode;}
			set{lgmode = value;}
		}

		public Rectangle PatternRect
		{
			get{return patternRect;}
			set{patternRect = value;}
		}
		
		public bool UsePatternRect
		{
			get{return usePatternRect;}
			set{usePatternRect = value;}
		}

		public bool UseAdvancedBrush
		{
			get{return useAdvancedBrush;}
			set{useAdvancedBrush = value;}
		}

		public bool UseSolidBrush
		{
			get{return useSolidBrush;}
			set{useSolidBrush = value;}
		}

		public bool IsHatch
		{
			get{return isHatch;}
			set{isHatch = value;}
		}

		public bool IsGradient
		{
			get{return isGradient;}
			set{isGradient = value;}
		}

		/// <summary>
		/// The null check covers the constructor, which sets Color1 before Initialize creates tf;
		/// after that, every change is also copied to the text form.
		/// </summary>
		public Color Color1
		{
			get{return color1;}
			set
			{
				color1 = value;
				if(tf != null)
				{
					tf.Color1 = color1;
				}
			}
		}

		public Color ForeColor
		{
			get{return colorForeground;}
			set{colorForeground = value;}
		}

		public Color BackColor
		{
			get{return colorBackground;}
			set{colorBackground = value;}
		}

		/// <summary>
		/// Holds the last pen SimplePen built; assigning through this setter does not dispose the
		/// previous pen, only SimplePen and Pen1Dispose do.
		/// </summary>
		public Pen Pen1
		{
			get{return pen1;}
			set{pen1 = value;}
		}

		public float PenWidthF
		{
			get{return penWidthf;}
			set{penWidthf = value;}
		}

		public int IntStartCap
		{
			get{return intStartCap;}
			set{intStartCap = value;}
		}

		public int IntEndCap
		{
			get{return intEndCap;}
			set{intEndCap = value;}
		}

		public int IntDashStyle
		{
			get{return intDashStyle;}
			set{intDashStyle = value;}
		}

		public int IntDashCap
		{
			get{return intDashCap;}
			set{intDashCap = value;}
		}

		public SolidBrush Sbrush1
		{
			get{return sbrush1;}
			set{sbrush1 = value;}
		}

		/// <summary>
		/// Reads and writes the radio's Checked state instead of a field, so the two shape resets
		/// below also clear it.
		/// </summary>
		public bool IsStringArt
		{
			get{return radioStringArt.Checked;}
			set{radioStringArt.Checked = value;}
		}

		public int SelectedIndex
		{
			get{return selectedIndex;}
			set{selectedIndex = value;}
		}

		public string TheMessage
		{
			get{return theMessage;}
			set{theMessage = value;}
		}

		//Font for shape with string art
		public Font Font1
		{
			get{return theFont;}
			set{theFont = value;}
		}

		//Pen1
		public Pen SimplePen()
		{
			// Each call disposes the previous pen before building a new one, so a pen returned by
			// an earlier call must not be used after this runs.
			if(Pen1 != null)
			{
				//Dispose of the old
				Pen1Dispose();  
			}

			Pen1 = new Pen(Color1,PenWidthF);
			// The Set helpers write to Pen1, so they must run after the new pen exists; they read
			// the stored codes, so a SetPen1 call takes effect only at the next SimplePen.
			SetStartCap(intStartCap);
			SetEndCap(intEndCap);
			SetDashStyle(intDashStyle);
			SetDashCap(intDashCap);
			return Pen1;
		}

		/// <summary>
		/// Only stores the width and codes; the current Pen1 keeps its old settings until SimplePen
		/// rebuilds it.
		/// </summary>
		public void SetPen1(float penWidth, int startCap, int endCap, int dashStyle, int dashCap)
		{
			PenWidthF = penWidth;
			intStartCap = startCap;
			intEndCap = endCap;
			intDashStyle = dashStyle;
			intDashCap = dashCap;
		}

		//Dispose of the Pen to avoid mem overload
		public void Pen1Dispose()
		{
			// Setting the field to null after Dispose lets SimplePen and later calls here see that
			// no live pen remains, so calling this twice does nothing the second time.
			if(Pen1 != null)
			{
				Pen1.Dispose();
				Pen1 = null;
			}
		}

		//Brush1
		public SolidBrush SimpleBrush()
		{
			if(Sbrush1 != null)
			{
				//Dispose of the old
				Brush1Dispose();  
			}

			// Same replace-and-dispose pattern as SimplePen; the brush takes Color1 at call time,
			// so a later color change needs another call.
			Sbrush1 = new SolidBrush(Color1);
			return Sbrush1;
		}

		public void Brush1Dispose()
		{
			if(Sbrush1 != null)
			{
				//Dispose of the old
				Sbrush1.Dispose();  
				Sbrush1 = null;
			}
		}

		public HatchBrush GetHatchBrush()
		{
			if(hbrush != null)
			{
				//Dispose of the old
				HatchBrushDispose();  
			}

			// Built fresh each time from Hstyle, with ForeColor for the hatch lines and BackColor
			// behind them; any hatch brush returned earlier is disposed first.
			hbrush = new HatchBrush(Hstyle,ForeColor, BackColor);
			return hbrush;
		}

		public void HatchBrushDispose()
		{
			if(hbrush != null)
			{
				//Dispose of the old
				hbrush.Dispose();  
				hbrush = null;
			}
		}

		public LinearGradientBrush GetLinearPatternBrush()
		{  
			// Unlike the other getters this one caches: once built, later changes to PatternRect,
			// ForeColor, BackColor or Lgmode are ignored until LGbrushDispose clears it. With
			// Lgmode Horizontal, for example, the gradient runs from ForeColor at the rectangle's
			// left edge to BackColor at its right.
			if(lgbrush == null)
			{
				lgbrush = new LinearGradientBrush(patternRect, ForeColor, BackColor, Lgmode);
			}
			return lgbrush;
		}  // end GetLinearPatternBrush

		public void LGbrushDispose()
		{
			if(lgbrush != null)
			{
				//Dispose of the old
				lgbrush.Dispose();  
				lgbrush = null;
			}
		}


		//The Pen Methods
		void SetStartCap(int startCap)
		{
			// Codes are 1-based in radio order; 0, a negative code or anything above 8 gives Flat,
			// so code 4 yields ArrowAnchor and code 9 yields Flat.
			switch(startCap)
			{
				case 1:   //Flat
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
					break;
				case 2:   //Square
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.Square;
					break;
				case 3:   //Round
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.Round;
					break;
				case 4:   //ArrowAnchor
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
					break;
				case 5:   //DiamondAnchor
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
					break;
				case 6:   //RoundAnchor
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.RoundAnchor;
					break;
				case 7:   //SquareAnchor
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.SquareAnchor;
					break;
				case 8:   //Triangle
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.Triangle;
					break;
				default:    //Flat
					this.Pen1.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
					break;
			}
		}

		void SetEndCap(int endCap)
		{
			// Uses the same code table as SetStartCap, applied to the far end of the line.
			switch(endCap)
			{
				case 1:   //Flat
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
					break;
				case 2:   //Square
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.Square;
					break;
				case 3:   //Round
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.Round;
					break;
				case 4:   //ArrowAnchor
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
					break;
				case 5:   //DiamondAnchor
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
					break;
				case 6:   //RoundAnchor
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.RoundAnchor;
					break;
				case 7:   //SquareAnchor
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.SquareAnchor;
					break;
				case 8:   //Triangle
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
					break;
				default:    //Flat
					this.Pen1.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
					break;
			}
		}

		void SetDashStyle(int dashStyle)
		{
			// Code 5 and every unknown code both give Solid, so SetUp's default and an
			// out-of-range value draw alike.
			switch(dashStyle)
			{
				case 1:   //Dash
					this.Pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					break;
				case 2:   //DashDot
					this.Pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					break;
				case 3:   //DashDotDot
					this.Pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
					break;
				case 4:   //Dot
					this.Pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				case 5:   //Solid
					this.Pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
				default:    //Solid
					this.Pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
			}
		}

		void SetDashCap(int dashCap)
		{
			// Only three codes exist here; code 4 or higher falls back to Flat.
			switch(dashCap)
			{
				case 1:   //Flat
					this.Pen1.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
					break;
				case 2:   //Round
					this.Pen1.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					break;
				case 3:   //Triangle
					this.Pen1.DashCap = System.Drawing.Drawing2D.DashCap.Triangle;
					break;
				default:    //Flat
					this.Pen1.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
					break;
			}
		}

		// Various Methods
		// Resets the line-drawing radios
		public void SetDrawingForCrop()
		{
			// Sets every radio in radioShapesArray explicitly, so afterwards only Rectangle and
			// Outline are checked and String Art is cleared, whatever was selected before.
			foreach(RadioButton rd in this.radioShapesArray)
			{
				// Only those mentioned here will be checked initially
				Control control = (Control) rd;
				string name = control.Name.ToString();
				if(name == "radioRectangle" || 
					name == "radioShapeOutline")
				{
					rd.Checked = true;
				} 
				else rd.Checked = false;
			}
		}

		public void ResetShapesLinesDefault()
		{
			// Same explicit pass as SetDrawingForCrop, leaving only Freehand and Outline checked
			// and String Art cleared.
			foreach(RadioButton rd in this.radioShapesArray)
			{
				// Only those mentioned here will be checked initially
				Control control = (Control) rd;
				string name = control.Name.ToString();
				if(name == "radioFreehand" || 
					name == "radioShapeOutline")
				{
					rd.Checked = true;
				} 
				else rd.Checked = false;
			}
		}

		public void ShowTextForm(ChildForm crf)
		{
			// Needed at least once, because the color given to the constructor was set before tf
			// existed and never reached it.
			tf.Color1 = Color1;  //Setting form color to color1
			// Blocks until the text form closes; TheMessage is read only afterwards, and the form
			// was given this Drawing in Initialize.
			if(DialogResult.OK == tf.ShowDialog())
			{
				// An empty message leaves the child form untouched even after OK; otherwise the
				// text is handed over and both isDrawText and drawing are turned on.
				if(TheMessage != "")
				{
					crf.TextMessage = TheMessage;
					crf.isDrawText = true;
					crf.drawing = true;
				} 
			}
		}

	}//EOF Drawing Class
}
