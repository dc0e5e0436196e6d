/*
 * Draws a grid-like picker: a header row of column items from ColorTabList, then DataSource rows
 * beneath it starting at the row given by the vertical scroll bar, and a mouse press selects a
 * row. Column items are loaded between BeginInit, which clears them and suppresses repaints, and
 * EndInit, which derives the shared row height from their bounds, resets the scroll bar and
 * repaints. Painting and hit testing walk the rows with the same y arithmetic, so a change to one
 * has to be matched in the other.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using NORSALIO.ColorTab.Collections;

namespace NORSALIO.ColorTab
{
	/// <summary>
	/// Summary description for ColorTabSelector.
	/// </summary>
	public class ColorTabSelector : Control
	{
		/// <summary>
		/// True from BeginInit until EndInit; Refresh returns early while it is set, so adding
		/// column items causes no repaints.
		/// </summary>
		private bool _IsInit;
		private VScrollBar _ScrollBar;
		/// <summary>
		/// Height of the header and of every data row, shared by painting and HitTest; it stays
		/// zero until EndInit computes it.
		/// </summary>
		private int _RowHeight;
		/// <summary>
		/// Index into DataSource.Rows of the highlighted row; -1 means none, which HitTest returns
		/// on a miss and OnDataSourceChanged sets when the scroll bar appears.
		/// </summary>
		private int _SelectedRow;
		private IList _ColorTabList;
		private DataTable _DataSource;

		internal ColorTabSelector ()
		{
			this._ScrollBar = new VScrollBar ();
			this._ScrollBar.ValueChanged += new EventHandler (scrollBar_ValueChanged);            
			this.Controls.Add (this._ScrollBar);
			this._ColorTabList = new ArrayList ();   
		}
		
		public ColorTabSelectorStyle Style 
		{
			get 
			{
				return this._Style;
			}
			
			set
			{
				this._Style = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Unlike Style, this setter and the header, selection and separator color setters only
		/// store the value, with no Changed event and no repaint.
		/// </summary>
		public virtual Color BorderColor 
		{
			get 
			{
				return this._BorderColor;
			}
			
			set 
			{
				this._BorderColor = value;
			}
		}
		
		internal virtual int SelectedRow 
		{
			get 
			{
				return this._SelectedRow;
			}
			
			set 
			{
				this._SelectedRow = value;
				this.Refresh ();
			}
		}
		
		internal virtual IList ColorTabList 
		{
			get 
			{
				return this._ColorTabList;
			}
		}
		
		internal virtual DataTable DataSource 
		{
			get 
			{
				return this._DataSource;
			}
			
			set 
			{
				this._DataSource = value;
				this.OnDataSourceChanged ();
			}
		}
		
		/// <summary>
		/// The scroll bar's Value is the first data row painted under the header. Setting a new
		/// value also fires ValueChanged, which refreshes again, and values outside the scroll
		/// bar's Minimum to Maximum range throw.
		/// </summary>
		internal virtual int TopRowIndex 
		{
			get 
			{
				return this._ScrollBar.Value;
			}
			
			set 
			{
				this._ScrollBar.Value = value;
				this.Refresh ();
			}
		}
		
		internal virtual int RowCount 
		{
			get 
			{
				if (this.DataSource != null) 
				{
					return this.DataSource.Rows.Count;
				} 
				else 
				{
					return 0;
				}
			}
		}

		public virtual Font HeaderFont 
		{
			get 
			{
				return this._HeaderFont;
			}
			
			set 
			{
				this._HeaderFont = value;
			}
		}
		
		public virtual Color HeaderBackColor
		{
			get 
			{
				return this._HeaderBackColor;
			}
			
			set 
			{
				this._HeaderBackColor = value;
			}
		}
		
		public virtual Color HeaderForeColor 
		{
			get 
			{
				return this._HeaderForeColor;
			}
			
			set 
			{
				this._HeaderForeColor = value;
			}
		}
		
		public virtual Color BackColorSelected 
		{
			get 
			{
				return this._SelectionBackColor;
			}
			
			set 
			{
				this._SelectionBackColor = value;
			}
		}
		
		public virtual Color ForeColorSelected 
		{
			get 
			{
				return this._SelectionForeColor;
			}
			
			set 
			{
				this._SelectionForeColor = value;
			}
		}
		
		public virtual Color BorderColorSelected 
		{
			get 
			{
				return this._SelectionBorderColor;
			}
			
			set 
			{
				this._SelectionBorderColor = value;
			}
		}
		
		public virtual Color RowSeparatorColor 
		{
			get 
			{
				return this._RowSeparatorColor;
			}
			
			set 
			{
				this._RowSeparatorColor = value;
			}
		}

		public virtual Color GradientStartColor 
		{
			get 
			{
				return this._GradientStartColor;
			}

			set 
			{
				this._GradientStartColor = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}

		public virtual Color GradientEndColor 
		{
			get 
			{
				return this._GradientEndColor;
			}

			set 
			{
				this._GradientEndColor = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}

		public virtual bool ShowGradient 
		{
			get 
			{
				return this._ShowGradient;
			}

			set 
			{
				this._ShowGradient = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}
				
		public override Color ForeColor 
		{ 
			get 
			{
				return this._ForeColor; 
			}
			
			set 
			{
				this._ForeColor = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}
		
		public override Color BackColor 
		{
			get 
			{
				return this._BackColor;
			}
			
			set 
			{ 
				this._BackColor = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}

		public ColorTabSelectorShowMode ShowTabSelector 
		{
			get 
			{
				return this._ShowTabSelector;
			}

			set 
			{ 
				this._ShowTabSelector = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}
		
		
		public bool ShowBorder 
		{
			get 
			{
				return this._ShowBorder;
			}
			
			set 
			{ 
				this._ShowBorder = value;
				if (Changed != null) Changed (this, EventArgs.Empty);
			}
		}
		
		private int BorderSize 
		{
			get 
			{
				return 1;
			}
		}
		
		#region Event
		internal event EventHandler Changed;
		#endregion

		/// <summary>
		/// Header plus all rows need (Rows.Count + 1) * _RowHeight pixels. With a 20-pixel row, 10
		/// rows and a 200-pixel control, 220 &gt; 200, so the bar shows with Maximum 9, and
		/// LargeChange 1 lets Value reach 9, so any row can become the top row. A null DataSource
		/// returns before touching the scroll bar. Before EndInit _RowHeight is zero, so the else
		/// branch hides the bar and keeps the selection.
		/// </summary>
		internal virtual void OnDataSourceChanged () 
		{
			if (this.DataSource == null) 
			{
				return;
			}
			
			if ((this.DataSource.Rows.Count + 1) * this._RowHeight > this.Height) 
			{
				this._ScrollBar.Visible = true;
				this._ScrollBar.Value = 0;
				this._ScrollBar.LargeChange = 1;
				this._ScrollBar.Maximum = this.RowCount - 1;
				this._SelectedRow = -1;
			} 
			else 
			{
				this._ScrollBar.Visible = false;
				this._ScrollBar.Value = 0;
			}
		}
		
		#region Colors
        private Color _BorderColor		        = Color.Black;
        //
        private Font _HeaderFont		        = new Font("Tahoma", 9F, FontStyle.Regular);
        private Color _HeaderBackColor	        = Color.WhiteSmoke;
        private Color _HeaderForeColor	        = Color.Black;
        //
		private Color _SelectionBackColor		= Color.WhiteSmoke;
		private Color _SelectionForeColor		= Color.Black;
        private Color _SelectionBorderColor     = Color.Black;
        private Color _RowSeparatorColor		= Color.WhiteSmoke;
		//
		private Color _GradientStartColor		= Color.WhiteSmoke;
		private Color _GradientEndColor			= Color.SteelBlue;
		private bool _ShowGradient				= false;
		//
		private	Color _ForeColor				= Color.Black;
		private	Color _BackColor				= Color.White;
		private	bool _ShowBorder				= true;
	
		#endregion

		#region ColorTabSelector-Props
        //
		private ColorTabSelectorStyle _Style						= ColorTabSelectorStyle.DropDownList;
		private ColorTabSelectorShowMode _ShowTabSelector			= ColorTabSelectorShowMode.Always;
		#endregion


		#region OnPaint
		protected override void OnPaintBackground (PaintEventArgs e) 
		{}

		/// <summary>
		/// Without data the surface is cleared to white; otherwise header cells then rows are
		/// drawn. The outer border comes last so nothing covers it, sized Width-1 by Height-1
		/// because DrawRectangle's outline reaches one pixel past the given size.
		/// </summary>
		protected override void OnPaint (PaintEventArgs e)
		{
			if (this.DataSource == null) 
			{
				e.Graphics.Clear (Color.White);
			}
			else 
			{
				this.OnPaintColumns (e);
				this.OnPaintRows (e);
			}
			using (Pen p = new Pen (this._BorderColor))
				e.Graphics.DrawRectangle (p, new Rectangle (0, 0, this.Width - 1, this.Height - 1));
		}//end method OnPaint

		internal virtual void OnPaintColumns (PaintEventArgs e) 
		{
			Rectangle bounds;
			foreach (ColorTabSelectorItem item in this._ColorTabList) 
			{
				bounds = item.Bounds;
				bounds.Height += ManualScale.Height (e.Graphics, 1);

				if (this._ShowGradient)
				{
					Gradient.FillRectangle(e.Graphics, bounds, _GradientStartColor, _GradientEndColor, 1);
				}
				else
				{
					using (SolidBrush b = new SolidBrush (this._HeaderBackColor))
						e.Graphics.FillRectangle (b, bounds);
				}
				using (SolidBrush b = new SolidBrush (this.HeaderForeColor))
					StringTools.DrawCenteredText (item.HeaderText, b, this.HeaderFont, e.Graphics, bounds);
				
				using (Pen p = new Pen (this._BorderColor))
					e.Graphics.DrawRectangle (p, bounds);
			}
		}//end method OnPaintColumns
		
		/// <summary>
		/// Rows start just under the header at _RowHeight + BorderSize, and each item's Bounds are
		/// shifted right by BorderSize and down by yPos + BorderSize. With a 20-pixel row, the
		/// first row starts at y 21, an item at (0,0) draws at (1,22), and the next row starts at
		/// 41.
		/// </summary>
		internal virtual void OnPaintRows (PaintEventArgs e) 
		{
			int yPos = this._RowHeight + this.BorderSize; 
			for (int i = this.TopRowIndex; i < this.RowCount; i++) 
			{
				DataRow row = this.DataSource.Rows[i];
				foreach (ColorTabSelectorItem item  in this._ColorTabList) 
				{
					Rectangle newBounds = item.Bounds;
					newBounds.Offset (this.BorderSize, yPos + this.BorderSize);
					if (i == this.SelectedRow) 
					{
						item.OnPaintSelected (this, row, e, newBounds);
					} 
					else 
					{
						item.OnPaint (this, row, e, newBounds);
					}
				}				
				// The selected row gets an outline in BorderColorSelected; every other row gets a
				// one-pixel separator on its last pixel row.
				if (i == this.SelectedRow) 
				{
					Rectangle newBounds;
					if (this._ScrollBar.Visible)					
					{
						newBounds = new Rectangle (0, yPos, this.Width - this._ScrollBar.Width, this._RowHeight);
						newBounds.Width = this.Width - this.BorderSize * 2;
					}
					else				
					{
						newBounds = new Rectangle (0, yPos, this.Width, this._RowHeight);
					}
					using (Pen p = new Pen (this.BorderColorSelected))
						e.Graphics.DrawRectangle (p, newBounds);
				} 
				else 
				{
					using (SolidBrush b = new SolidBrush (this.RowSeparatorColor))
						e.Graphics.FillRectangle (b, 0, yPos + this._RowHeight - 1, this.Width, 1);
				}
				yPos += this._RowHeight;
				
				// Stops once the next row would start past the inner bottom edge; returning also
				// skips the ControlDark fill, since the rows already reach the bottom.
				if (yPos > this.Height - this.BorderSize) 
				{
					return;
				}
			}
			using (SolidBrush b = new SolidBrush (SystemColors.ControlDark))
				e.Graphics.FillRectangle (b, new Rectangle (0, yPos, this.Width, this.Height - yPos));
		}//end method OnPaintRows

		#endregion//end region OnPaint

		#region Methods
		/// <summary>
		/// While initializing this does nothing; otherwise it only invalidates, so the repaint
		/// comes with the next paint message rather than at once as the base Refresh would.
		/// </summary>
		public override void Refresh () 
		{
			if (this._IsInit) 
			{
				return;
			}
			this.Invalidate ();
		}
		
		/// <summary>
		/// Clears the column items and holds off repaints; callers add items to ColorTabList and
		/// must then call EndInit, or Refresh stays disabled.
		/// </summary>
		internal virtual void BeginInit () 
		{
			this._IsInit = true;
			this.ColorTabList.Clear ();
		}
		
		/// <summary>
		/// Row height becomes the largest Bottom among the item Bounds: items ending at 18 and 22
		/// give 22, and with no items it stays zero.
		/// </summary>
		internal virtual void EndInit () 
		{
			this._RowHeight = 0;
			Rectangle rct;
			
			foreach (ColorTabSelectorItem item in this._ColorTabList) 
			{
				rct = item.Bounds;
				this._RowHeight = System.Math.Max (this._RowHeight, rct.Bottom);
			}
			// Cleared before OnDataSourceChanged and Refresh so that the final repaint is not
			// swallowed by the early return in Refresh.
			this._IsInit = false;
			
			this.OnDataSourceChanged ();
			
			this.Refresh ();
		}

		private void scrollBar_ValueChanged (object sender, EventArgs e) 
		{
			this.Refresh ();
		}

		/// <summary>
		/// Keeps the scroll bar on the right edge at full height; its visibility is recomputed only
		/// by OnDataSourceChanged, not on resize.
		/// </summary>
		protected override void OnResize (EventArgs e) 
		{
			base.OnResize (e);
			this._ScrollBar.Bounds = new Rectangle (this.Width - this._ScrollBar.Width, 
					0, 
					this._ScrollBar.Width, 
					this.Height);
		}

		/// <summary>
		/// Any mouse button selects; a press on the header or below the last row yields -1 and
		/// clears the selection, and the setter repaints.
		/// </summary>
		protected override void OnMouseDown (MouseEventArgs e) 
		{
			base.OnMouseDown (e);
			this.SelectedRow = this.HitTest (e.Y);
		}
		#endregion

		#region HitTest
		/// <summary>
		/// Pixels at or above _RowHeight belong to the header. Each row is tested inclusively at
		/// both ends, so a boundary pixel goes to the upper row: with a 20-pixel row and
		/// TopRowIndex 0, y 21 to 41 give row 0 and y 42 to 61 give row 1.
		/// </summary>
		internal virtual int HitTest (int yPixel) 
		{
			if (yPixel <= this._RowHeight) 
			{
				return -1;
			}
			
			int yPos = this._RowHeight + this.BorderSize; 
			for (int i = this.TopRowIndex; i < this.RowCount; i++) 
			{
				if (yPixel >= yPos && yPixel <= yPos + this._RowHeight) 
				{
					return i;
				}
				
				yPos += this._RowHeight;
				if (yPos > this.Height - this.BorderSize) 
				{
					break;
				}
			}
			return -1;
		}
		
		#endregion

		#region DrawArrows

		/// <summary>
		/// Fills r with the gradient or BackColor, adds the border if ShowBorder is set, then
		/// shrinks r on every side by a fifth of its width and draws a ForeColor triangle: pos 0
		/// gives the downward one, any other value the upward one. A 20-pixel-wide button is inset
		/// by 4, leaving a 12-pixel area.
		/// </summary>
		internal void DrawTabSelectorListButton (Rectangle r, Graphics g, int pos) 
		{
			
			if (this._ShowGradient)
			{
				Gradient.FillRectangle(g, r, GradientStartColor, GradientEndColor, 0);
			}
			else
			{
				g.FillRectangle (new SolidBrush(this.BackColor), r);
			}

			if (this._ShowBorder)
				g.DrawRectangle(new Pen(this.BorderColor), r);

			int d = r.Width/5;
			r.Inflate(-d,-d);

			if (pos.Equals(0))
				DrawShape.Triangle (g, r, this.ForeColor, 4);
			else 
				DrawShape.Triangle (g, r, this.ForeColor, 3);
		}

		/// <summary>
		/// Same background and border steps as the list button; dir 0 draws the left-pointing
		/// triangle and any other value the right-pointing one.
		/// </summary>
		internal void DrawTabSelectorScrollButton (Rectangle r, Graphics g, int dir) 
		{
			if (this._ShowGradient)
			{
				Gradient.FillRectangle(g, r, GradientStartColor, GradientEndColor, 0);
			}
			else
			{
				g.FillRectangle(new SolidBrush(this.BackColor), r);
			}

			if (this._ShowBorder)
				g.DrawRectangle(new Pen(this.BorderColor), r);

			int d = r.Width/5;
			r.Inflate(-d, -d);

			if (dir.Equals(0))
				DrawShape.Triangle(g, r, this.ForeColor, 2);
			else 
				DrawShape.Triangle(g, r, this.ForeColor, 1);		
		}
		#endregion

	}//end class ColorTabSelector
}
