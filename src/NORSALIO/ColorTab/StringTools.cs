/*
 * Centres text in a rectangle by measuring it with the same Graphics and offsetting from the
 * rectangle's middle.
 */
using System.Drawing;

namespace NORSALIO.ColorTab
{
	/// <summary>
	/// Summary description for StringTools.
	/// </summary>
	internal static class StringTools
	{


		internal static void DrawCenteredText (string text, Brush fgBrush, Font font, Graphics g, Rectangle bounds)
		{
			int x = 0;
			int y = 0;

			SizeF textSizeF = g.MeasureString (text, font);
			// Bounds (10,0,100,20) with text 40 by 14 give x = 50 - 20 + 10 = 40 and y = 3; text
			// larger than the bounds gives negative offsets.
			x = bounds.Width / 2 - (int) (textSizeF.Width / 2) + bounds.X;
			y = bounds.Height / 2 - (int) (textSizeF.Height / 2) + bounds.Y;

			g.DrawString (text, font, fgBrush, x, y);
		}

	}
}
