/*
 * Static GDI+ helpers that fill simple shapes in one color and optionally outline them. The
 * rectangle overloads find the rectangle's centre and pass it, with the rectangle's size, to the
 * matching AtPoint method, which rebuilds the box around that point, so both forms draw the same
 * figure. Triangle and Arrow pick polygon vertices from an integer direction code, and RoundEdge
 * repaints single corner pixels of a rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace NORSALIO.ColorTab
{
	internal static class DrawShape
	{
		internal static void Diamond(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor)
		{
			// The midpoint is the rectangle's centre, so a rectangle at (10,10,20,20) is centred at
			// (20,20).
			int xMid = rct.Left + (rct.Right - rct.Left) / 2;
			int yMid = rct.Top + (rct.Bottom - rct.Top) / 2;
			// Round-trips exactly: for (10,10,21,21) the centre is 20, and DiamondAtPoint gets
			// xMin 20 - 21/2 = 10 and xMax 10 + 21 = 31, the original Right.
			DiamondAtPoint(g, new Point(xMid, yMid), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		/// <summary>
		/// Vertices are the midpoints of the box's top, right, bottom and left edges, in that
		/// order. The fill is drawn first and the outline second, so the border stays visible on
		/// top.
		/// </summary>
		internal static void DiamondAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			// calculate the coordinates of the points representing the diamond .....
			int yMin = (point.Y) - (size.Height / 2);
			int xMin = (point.X) - (size.Width / 2);

			int xMax = xMin + size.Width;
			int yMax = yMin + size.Height;

			Point[] diamond = new Point[4];
			diamond[0] = new Point(point.X, yMin);
			diamond[1] = new Point(xMax, point.Y);
			diamond[2] = new Point(point.X, yMax);
			diamond[3] = new Point(xMin, point.Y);

			// draw the diamond .....
			using (SolidBrush b = new SolidBrush(color))
				g.FillPolygon(b, diamond);
			if (showBorder)
				using (Pen p = new Pen(borderColor))
					g.DrawPolygon(p, diamond);

		}//end method DiamondAtPoint

		/// <summary>
		/// Builds an upward triangle with its apex at top centre and its base along the bottom
		/// edge. For point (20,20) and size (10,8), yMin is 16 and xMin is 15, so the vertices are
		/// (20,16), (15,24) and (25,24).
		/// </summary>
		internal static void TriangleAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{	
			// calculate the coordinates of the points representing the triangle .....
			int yMin = (point.Y) - (size.Height / 2);
			int xMin = (point.X) - (size.Width / 2);

			int xMax = xMin + size.Width;
			int yMax = yMin + size.Height;

			Point[] triangle = new Point[3];
			triangle[0] = new Point(point.X, yMin);
			triangle[1] = new Point(xMin, yMax);
			triangle[2] = new Point(xMax, yMax);

			// draw the triangle .....
			using (SolidBrush b = new SolidBrush(color))
				g.FillPolygon(b, triangle);
			if (showBorder)
				using (Pen p = new Pen(borderColor))
					g.DrawPolygon(p, triangle);
		}//end method TriangleAtPoint

		/// <summary>
		/// Same midpoint rule as Diamond: the rectangle's centre.
		/// </summary>
		internal static void Square(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor)
		{
			int xMid = rct.Left + (rct.Right - rct.Left) / 2;
			int yMid = rct.Top + (rct.Bottom - rct.Top) / 2;
			SquareAtPoint(g, new Point(xMid, yMid), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		/// <summary>
		/// Width and height are used independently, so a non-square size draws a plain rectangle;
		/// the DrawRectangle outline reaches one pixel beyond the fill on the right and bottom.
		/// </summary>
		internal static void SquareAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			Rectangle rect = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
			using (SolidBrush b = new SolidBrush(color))
				g.FillRectangle(b, rect);
			if (showBorder)
				using (Pen p = new Pen(borderColor))
					g.DrawRectangle(p, rect);
		}

		/// <summary>
		/// Fills the ellipse inscribed in the rectangle, which is a true circle only when width
		/// equals height.
		/// </summary>
		internal static void Circle(Graphics g, Rectangle rct, Color color, bool showBorder, Color borderColor)
		{
			int xMid		= rct.Left + (rct.Right - rct.Left)/2;
			int yMid		= rct.Top + (rct.Bottom - rct.Top)/2;
			CircleAtPoint(g, new Point(xMid, yMid), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}

		internal static void CircleAtPoint(Graphics g, Point point, Size size, Color color, bool showBorder, Color borderColor)
		{
			Rectangle rect = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
			using (SolidBrush b = new SolidBrush(color))
				g.FillEllipse(b, rect);
			if (showBorder)
				using (Pen p = new Pen(borderColor))
					g.DrawEllipse(p, rect);
		}

		/// <summary>
		/// Case 1 uses the whole rectangle: for (0,0,12,12) it gives (0,0), (12,6) and (0,12), a
		/// triangle touching the right edge. Cases 3 and 4 put their apex at X + Width/2. Any other
		/// code leaves all three points at (0,0), collapsing the polygon to one point. No border is
		/// ever drawn here.
		/// </summary>
		internal static void Triangle(Graphics g, Rectangle rct, Color color, int drawDirection)
		{

			// collect the points for the specific direction .....
			Point[] point = new Point[3];

			switch (drawDirection)
			{ 
				// arrow points to right/left/up/down .....
				case 1:
				{
					point[0] = new Point(rct.X, rct.Y);
					point[1] = new Point(rct.X+rct.Width, (rct.Y+rct.Height/2));
					point[2] = new Point(rct.X, rct.Y+rct.Height);
					break;
				}
				case 2:
				{
					point[0] = new Point(rct.X+rct.Width, rct.Y);
					point[1] = new Point(rct.X, (rct.Y+rct.Height/2));
					point[2] = new Point(rct.X+rct.Width, rct.Y+rct.Height);
					break;
				}
				case 3:
				{
					point[0] = new Point(rct.X+rct.Width/2, rct.Y);
					point[1] = new Point(rct.X, rct.Y+rct.Height);
					point[2] = new Point(rct.X+rct.Width, rct.Y+rct.Height);
					break;
				}
				case 4:
				{
					point[0] = new Point(rct.X+rct.Width, rct.Y);
					point[1] = new Point(rct.X, rct.Y);
					point[2] = new Point(rct.X+rct.Width/2, rct.Y+rct.Height);
					break;
				}
			}

			using (SolidBrush b = new SolidBrush(color))
				g.FillPolygon(b, point);
		}

		/// <summary>
		/// Builds a closed eight-vertex arrow whose last vertex repeats the first. Code 2 points
		/// left: the head fills the left third of the width and the shaft spans the middle third of
		/// the height. Code 4 points down: the shaft spans the middle third of the width down to
		/// two thirds of the height, where the head widens to full width before meeting the tip at
		/// bottom centre.
		/// </summary>
		internal static void Arrow(Graphics g, Rectangle rct, Color color, int drawDirection)
		{

			Point[] point = new Point[8];

			switch (drawDirection)
			{ 
				case 1:
				{
					break;
				}
				case 2:
				{
					point[0] = new Point(rct.X, (rct.Y+rct.Height/2));
					point[1] = new Point((rct.X+rct.Width/3), rct.Y);
					point[2] = new Point((rct.X+rct.Width/3), (rct.Y+rct.Height/3));
					point[3] = new Point((rct.X+rct.Width), (rct.Y+rct.Height/3));
					// Division happens before the multiply: for Height 11, Height/3*2 is 3*2 = 6,
					// not 22/3 = 7, and Width/3 and Height/3 also truncate.
					point[4] = new Point((rct.X+rct.Width), (rct.Y+rct.Height/3*2));
					point[5] = new Point((rct.X+rct.Width/3), (rct.Y+rct.Height/3*2));
					point[6] = new Point((rct.X+rct.Width/3), rct.Y+rct.Height);
					point[7] = new Point(rct.X, (rct.Y+rct.Height/2));
					break;
				}
				case 3:
				{
					break;
				}
				case 4:
				{
					point[0] = new Point((rct.X+rct.Width/3), rct.Y);
					point[1] = new Point((rct.X+rct.Width/3*2), rct.Y);
					point[2] = new Point((rct.X+rct.Width/3*2), (rct.Y+rct.Height/3*2));
					point[3] = new Point((rct.X+rct.Width), (rct.Y+rct.Height/3*2));
					point[4] = new Point((rct.X+rct.Width/2), (rct.Y+rct.Height));
					point[5] = new Point(rct.X, (rct.Y+rct.Height/3*2));
					point[6] = new Point((rct.X+rct.Width/3), (rct.Y+rct.Height/3*2));
					point[7] = new Point((rct.X+rct.Width/3), rct.Y);
					break;
				}
			}

			using (SolidBrush b = new SolidBrush(color))
				g.FillPolygon(b, point);
		}

		/// <summary>
		///	draw at the coners of the given rct 2x2 pixels of the given colors to make the 
		///	colTab look more round.
		/// </summary>
		/// <param name="g">Graphics instance</param>
		/// <param name="rct">Rectangle to create RoundEdge in the corners of</param>
		/// <param name="backColor">Color of the outer corner lines</param>
		/// <param name="borderColor">Color of the inner corner pixel</param>
		/// <param name="leftTop">Draw left-top edge</param>
		/// <param name="rightTop">Draw right-top edge</param>
		/// <param name="leftBottom">Draw left-bottom edge</param>
		/// <param name="rightBottom">Draw right-bottom edge</param>
		internal static void RoundEdge(Graphics g, 
			Rectangle rct,
			Color backColor,
			Color borderColor,
			bool leftTop, 
			bool rightTop,
			bool leftBottom,
			bool rightBottom)
		{

			// Right and Bottom are exclusive, so the corner pixels sit at Right - 1 and Bottom -
			// 1. Each enabled corner gets two short backColor lines covering its three outermost
			// pixels and one borderColor pixel diagonally inside. For (0,0,10,10) with rightTop,
			// the lines are (8,0)-(9,0) and (9,0)-(9,1), and the pixel is at (8,1).
			Pen p = new Pen(backColor);
			SolidBrush b = new SolidBrush(borderColor);

			if (leftTop)
			{
				g.DrawLine(p, rct.Left + 0, rct.Top + 0, rct.Left + 1, rct.Top + 0);
				g.DrawLine(p, rct.Left + 0, rct.Top + 0, rct.Left + 0, rct.Top + 1);
				g.FillRectangle(b, rct.Left + 1, rct.Top + 1, 1, 1);
			}
			if (rightTop)
			{
				g.DrawLine(p, rct.Right - 2, rct.Top + 0, rct.Right - 1, rct.Top + 0);
				g.DrawLine(p, rct.Right - 1, rct.Top + 0, rct.Right - 1, rct.Top + 1);
				g.FillRectangle(b, rct.Right - 2, rct.Top + 1, 1, 1);
			}
			if (leftBottom)
			{
				g.DrawLine(p, rct.Left + 0, rct.Bottom - 1, rct.Left + 1, rct.Bottom - 1);
				g.DrawLine(p, rct.Left + 0, rct.Bottom - 2, rct.Left + 0, rct.Bottom - 1);
				g.FillRectangle(b, rct.Left + 1, rct.Bottom - 2, 1, 1);
			}
			if (rightBottom)
			{
				g.DrawLine(p, rct.Right - 2, rct.Bottom - 1, rct.Right - 1, rct.Bottom - 1);
				g.DrawLine(p, rct.Right - 1, rct.Bottom - 2, rct.Right - 1, rct.Bottom - 1);
				g.FillRectangle(b, rct.Right - 2, rct.Bottom - 2, 1, 1);
			}
			p.Dispose();
			b.Dispose();
		}
	}
}
