/*
 * Paints a two-color gradient as one-pixel bands, in rows for direction 0 and in columns
 * otherwise. Each band is a rectangle for shape 0 or an ellipse otherwise. Only the size of r is
 * used; bands start at the graphics origin.
 */
using System.Drawing;
using System.Windows.Forms;


namespace NORSALIO.ColorButton
{
	class Gradient
	{
		internal static void Draw(Graphics g,Rectangle r,Color start, Color end,int direction, int shape)
		{
			if(direction==0)
				DrawVertical(g,r,start,end,shape);
			else
				DrawHorizontal(g,r,start,end, shape);
		}
		
		private static void DrawVertical(Graphics g,Rectangle r,Color start, Color end, int shape)
		{
			int  cnt=r.Height;
			if(cnt==0)
				return;
			// cnt equals the height, so step is always 1 and one band is drawn per pixel row.
			int  step=r.Height/cnt;
			
			float R=start.R;
			// Example: height 4 with red going from 0 to 200 gives an increment of 50, so rows are
			// drawn with red 0, 50, 100 and 150; the end color itself is never painted.
			float rInc=(((float)end.R - (float)start.R))/cnt;
			
			float G=start.G;
			float gInc=(((float)end.G - (float)start.G))/cnt;
			
			float B=start.B;
			float bInc=(((float)end.B - (float)start.B))/cnt;
			
			for(int i=0;i<r.Height;i+=step)
			{
				using(SolidBrush b=new SolidBrush(Color.FromArgb((int)R,(int)G,(int)B)))
				{
					if(shape==0)
						g.FillRectangle(b,0,i,r.Width,step);
					else
						g.FillEllipse(b,0,i,r.Width,step);
				}
			    // A channel stops advancing once it reaches its end value; equal start and end
			    // values give a zero increment, so that channel never changes.
			    if((rInc>0 && R<end.R)||(rInc<0 && R>end.R))
					R+=rInc;	
			    if((gInc>0 && G<end.G)||(gInc<0 && G>end.G))
					G+=gInc;

                if ((bInc > 0 && B < end.B) || (bInc < 0 && B > end.B))
					B+=bInc;
			
			}
			
		}
		
		private static void DrawHorizontal(Graphics g,Rectangle r,Color start, Color end, int shape)
		{
			int  cnt=r.Width;
			if(cnt==0)
				return;
			// As in DrawVertical, step is always 1, which gives one band per pixel column.
			int  step=r.Width/cnt;
			
			float R=start.R;
			float rInc=(((float)end.R - (float)start.R))/cnt;
			
			float G=start.G;
			float gInc=(((float)end.G - (float)start.G))/cnt;
			
			float B=start.B;
			float bInc=(((float)end.B - (float)start.B))/cnt;
			
			for(int i=0;i<r.Width;i+=step)
			{
				using(SolidBrush b=new SolidBrush(Color.FromArgb((int)R,(int)G,(int)B)))
				{
					if(shape==0)
						g.FillRectangle(b,i,0,step,r.Height);
					else
						g.FillEllipse(b,i,0,step,r.Height);
				}
			    if((rInc>0 && R<end.R)||(rInc<0 && R>end.R))
					R+=rInc;	
			    if((gInc>0 && G<end.G)||(gInc<0 && G>end.G))
					G+=gInc;

                if ((bInc > 0 && B < end.B) || (bInc < 0 && B > end.B))
					B+=bInc;
			
			}
			
		}
		
	}
}
