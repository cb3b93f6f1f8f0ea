/*
 * Two form helpers. One walks a control tree and sets number formatting on the Text bindings of
 * tagged text boxes and labels from the user's options. The other measures the height of wrapped
 * text on a scratch bitmap.
 */
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Layout;
using System;
using System.Drawing;

using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.Base.Helpers
{
	public class UiHelper
	{
		public static void ApplyNumberFormat(Control control, IUserOptions userOptions, string tagPrefix, int defDecimals = 2)
		{
			foreach (Control ctrl in control.Controls)
			{
				var txtBox = ctrl as TextBox;
				var lbl = ctrl as Label;
				if (txtBox != null || lbl != null)
				{
					if (ctrl.Tag != null && ctrl.Tag.ToString().StartsWith(tagPrefix))
					{
						var binding = ctrl.DataBindings["Text"];
						if (binding != null)
						{
							// The text left after removing the prefix is the decimal count: prefix
							// "N" and tag "N3" give 3, while tag "N" alone falls back to
							// defDecimals.
							string format = ctrl.Tag.ToString().Replace(tagPrefix, string.Empty);
							binding.FormatInfo = userOptions.AccLocalNumberFormat_Typed.GetFormatCulture();
							int digits;
							if (!int.TryParse(format, out digits))
							{
								digits = defDecimals;
							}
							binding.FormatString = userOptions.AccLocalNumberFormat_Typed.GetFormat(digits);
						}
					}
				}
				// Children are visited whether or not the parent matched, so nested containers are
				// formatted too.
				if (ctrl.Controls.Count > 0)
				{
					ApplyNumberFormat(ctrl, userOptions, tagPrefix, defDecimals);
				}
			}
		}

		public static int GetTextHeight(string inText, System.Drawing.Font inFont, int ActualWidth, int inExtraPercentage)
		{
			int h = 0;
			Graphics g = null;
			Bitmap b = null;
			try
			{
				//Create Graphics object
				b = new Bitmap(10, 10);
				g = Graphics.FromImage(b);

				//Get height of text with actual width
				System.Drawing.Font f = new System.Drawing.Font(inFont.FontFamily, inFont.Size + 1, inFont.Style);
				// Measures with a font one point larger, wrapping at ActualWidth.
				SizeF sizeN = g.MeasureString(inText, f, ActualWidth);

				//This calculation gives that extra space that you want
				float extraheight = (100 + inExtraPercentage) / 100f;

				//Finally everything added up
				int height = (int)((sizeN.Height) * extraheight);
				// With inExtraPercentage 20 the factor is 1.2, so a measured 50 becomes 60.
				h = height;
			}
			finally
			{
				g.Dispose();
				g = null;
				b.Dispose();
				b = null;
			}
			return h;
		}
	}
}
