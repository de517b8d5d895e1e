using System;
using System.Drawing;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Holds the palette's selected colour and opens the colour dialog for the Color Chooser.
	/// </summary>
	public class ColorPalette
	{
		private Color selectedColor1;
		/// <summary>
		/// Color.Empty until a swatch is chosen.
		/// </summary>
		public Color SelectedColor1
		{
			get { return selectedColor1; }
			set { selectedColor1 = value; }
		}

		// Kept between calls so the dialog's custom colours last for the session.
		private ColorDialog colorDialog;

		public ColorPalette()
		{
			selectedColor1 = Color.Empty;
			colorDialog = new ColorDialog();
			colorDialog.AllowFullOpen = true;
			colorDialog.FullOpen = true;
			colorDialog.AnyColor = true;
		}

		/// <summary>
		/// Opens the colour dialog on startColor. Returns the chosen colour, or startColor when the
		/// dialog is cancelled. The dialog picks only red, green and blue, so the chosen colour
		/// keeps startColor's alpha: the palette's transparency slider sets alpha, and the swatch
		/// and slider take it back from the result.
		/// </summary>
		public Color SelectColor(Color startColor)
		{
			colorDialog.Color = Color.FromArgb(startColor.R, startColor.G, startColor.B);
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				Color chosen = colorDialog.Color;
				return Color.FromArgb(startColor.A, chosen.R, chosen.G, chosen.B);
			}
			return startColor;
		}
	}
}
