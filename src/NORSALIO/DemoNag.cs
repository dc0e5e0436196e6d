/*
 * Draws two bold 12-point Arial lines in the given color, each centered horizontally in the
 * bounds; the first line ends at the vertical middle and the second starts there.
 */
using System;
using System.Drawing;

namespace NORSALIO
{
    internal static class DemoNag
    {
        internal static void Draw(System.Drawing.Rectangle bounds,
            System.Drawing.Color c, System.Drawing.Graphics g)
        {
            string l1 = "Northwind Widgets";
            string l2 = "DEMO";
            System.Drawing.Font f = new Font("Arial", 12, FontStyle.Bold);
            // x is Width - Width / 2 - textWidth / 2, e.g. width 200 and text width 80 give 60.
            g.DrawString(l1, f, new System.Drawing.SolidBrush(c),
                System.Convert.ToInt32(bounds.Width - bounds.Width / 2
                - g.MeasureString(l1, f).Width / 2),
                System.Convert.ToInt32(bounds.Height / 2 - g.MeasureString(l1, f).Height));
            g.DrawString(l2, f, new System.Drawing.SolidBrush(c),
                System.Convert.ToInt32(bounds.Width - bounds.Width / 2
                - g.MeasureString(l2, f).Width / 2),
                System.Convert.ToInt32(bounds.Height / 2));
        }

    }
}
