/*
 * Describes and paints the mark drawn at the right edge of a tab in a ColorTab. The owner sets
 * ParentTabArea to that tab's rectangle and then calls Draw. Property setters ask the owner to
 * repaint the tabs whenever one is attached. Draw scales the size to the screen DPI and hands off
 * to the routine for the current style.
 */
using System;
using System.Drawing;

namespace NORSALIO.ColorTab {
	public class ColorTabSeparator {
		internal ColorTab Parent;
		#region /// TabSeparator Properties ///
		public Color StartColor {
			get {
				return _StartColor;
			}
			set {
				_StartColor = value;
				if(HasParent()) Parent.InvalidateTabs();
			}
		}

		public Color EndColor {
			get {
				return _EndColor;
			}
			set {
				_EndColor = value;
				if(HasParent()) Parent.InvalidateTabs();
			}
		}

		public ColorTabSeparatorStyle Style {
			get {
				return _Style;
			}
			set {
				_Style = value;
				// The 3D style is drawn in two halves, so it needs a width of at least 2.
				if(_Style.Equals(ColorTabSeparatorStyle.Style3D))
					if(Width <= 1)
						Width = 2;
				if(HasParent()) Parent.InvalidateTabs();
			}
		}

		public int Height {
			get {
				return _Height;
			}
			set {
				_Height = value;
				// A negative height is replaced by 1.
				if(_Height < 0) _Height = 1; if(HasParent()) Parent.InvalidateTabs();
			}
		}

		public int Width {
			get {
				return _Width;
			}
			set {
				_Width = value;
				if(_Width <= 1)
					if(_Style.Equals(ColorTabSeparatorStyle.Style3D))
						Width = 2;
				if(HasParent()) Parent.InvalidateTabs();
			}
		}

		public bool Visible {
			get {
				return _Visible;
			}
			set {
				_Visible = value;
				if(HasParent()) Parent.InvalidateTabs();
			}
		}
		#endregion

		#region /// Private Variable ///
		private ColorTabSeparatorStyle _Style = ColorTabSeparatorStyle.StyleFlat;
		private int _Width = 1;
		private int _Height = 14;
		private bool _Visible = true;
		private Color _StartColor = Color.Gray;
		private Color _EndColor = Color.Silver;
		internal Rectangle ParentTabArea = new Rectangle();
		/// <summary>
		/// Device-pixel sizes recalculated from _Height and _Width on each Draw.
		/// </summary>
		private int _ScaleHeight = 0;
		private int _ScaleWidth = 0;
		#endregion

		internal ColorTabSeparator(ColorTab parent) {
			Parent = parent;
		}

		internal ColorTabSeparator() { }
		internal void Draw(System.Drawing.Graphics g) {
			// Without an owner there is no tab position or height to place the mark, so nothing is
			// drawn.
			if(!Visible || !HasParent()) return;
			_ScaleHeight = ManualScale.Height(g, _Height);
			_ScaleWidth = ManualScale.Width(g, _Width);
			switch(Style) {
				case ColorTabSeparatorStyle.StyleFlat:
					DrawFlatSeparator(g);
					break;
				case ColorTabSeparatorStyle.Style3D:
					Draw3DSeparator(g);
					break;
				case ColorTabSeparatorStyle.StyleGradient:
					DrawGradientSeparator(g);
					break;
			}
		}
		private void DrawFlatSeparator(Graphics g) {
			Rectangle tmpRect = new Rectangle();
			// With tabs on top, the mark is centred in the tab height. Otherwise the strip sits at
			// the bottom, so the owner's height minus the strip height is added. For example, a
			// tab height of 20 and a scaled height of 14 give y = 3 from the top of the strip.
			if(Parent.ColorTabPosition.Equals(ColorTabPosition.Top))
				tmpRect.Y = (ParentTabArea.Height - _ScaleHeight) / 2;
			else
				tmpRect.Y = Parent.Height - ParentTabArea.Height + (ParentTabArea.Height - _ScaleHeight) / 2;
			tmpRect.X = ParentTabArea.Right - 1;
			tmpRect.Height = _ScaleHeight;
			tmpRect.Width = _ScaleWidth;
			using(SolidBrush b = new SolidBrush(_StartColor))
				g.FillRectangle(b, tmpRect);
		}

		private void Draw3DSeparator(Graphics g) {
			Rectangle tmpRect = new Rectangle();
			if(Parent.ColorTabPosition.Equals(ColorTabPosition.Top))
				tmpRect.Y = (ParentTabArea.Height - _ScaleHeight) / 2;
			else
				tmpRect.Y = Parent.Height - ParentTabArea.Height + (ParentTabArea.Height - _ScaleHeight) / 2;
			// The left half, in StartColor, ends at the tab's right edge; the right half, in
			// EndColor, starts there. A width of 2 at 96 DPI gives two 1 px strips.
			tmpRect.X = ParentTabArea.Right - _ScaleWidth / 2;
			tmpRect.Height = _ScaleHeight;
			tmpRect.Width = _ScaleWidth / 2;
			using(SolidBrush b = new SolidBrush(_StartColor))
				g.FillRectangle(b, tmpRect);
			tmpRect.X = ParentTabArea.Right;
			using(SolidBrush b = new SolidBrush(_EndColor))
				g.FillRectangle(b, tmpRect);
		}

		private void DrawGradientSeparator(Graphics g) {
			Rectangle tmpRect = new Rectangle();
			if(Parent.ColorTabPosition.Equals(ColorTabPosition.Top))
				tmpRect.Y = (ParentTabArea.Height - _ScaleHeight) / 2;
			else
				tmpRect.Y = Parent.Height - ParentTabArea.Height + (ParentTabArea.Height - _ScaleHeight) / 2;
			tmpRect.X = ParentTabArea.Right - 1;
			tmpRect.Height = _ScaleHeight;
			tmpRect.Width = _ScaleWidth;
			Gradient.FillRectangle(g, tmpRect, _StartColor, _EndColor, 0);
		}

		private bool HasParent() {
			return !(Parent == null);
		}
	}
}
