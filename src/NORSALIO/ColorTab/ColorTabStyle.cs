/*
 * Holds the look of a ColorTab's tabs: fonts, colours, gradient, border, edge shape and height.
 * Setters store the value, then raise one of two internal events, and only when a handler is
 * attached. Edge style, fonts, fore, back and gradient colours, and border visibility raise
 * ColorTabAreaStyleChanged. Height, LockScroll and BorderColor raise ColorTabStyleChanged. The
 * backing fields are internal, so code in the same assembly can read or change them directly
 * without raising either event.
 */
using System;
using System.Drawing;

namespace NORSALIO.ColorTab {
	public class ColorTabStyle {
		#region #### CTS Event ####
		/// <summary>
		/// Raised after changes to edge style, fonts, fore, back and gradient colours, or border
		/// visibility.
		/// </summary>
		internal event System.EventHandler ColorTabAreaStyleChanged;
		/// <summary>
		/// Raised after changes to Height, LockScroll or BorderColor.
		/// </summary>
		internal event System.EventHandler ColorTabStyleChanged;
		#endregion

		#region /// Private variable and initial  ///
		/// <summary>
		/// Each style creates its own two Font instances, one for normal tabs and one for the
		/// selected tab, both 9 pt Tahoma.
		/// </summary>
		internal Font _Font = new Font("Tahoma", 9, FontStyle.Regular);
		internal Font _FontSelected = new Font("Tahoma", 9, FontStyle.Regular);
		internal Color _ForeColor = Color.Black;
		internal Color _ForeColorSelected = Color.Black;
		internal bool _ShowGradient = false;
		internal bool _ShowBorder = true;
		internal Color _GradientStartColor = Color.SteelBlue;
		internal Color _GradientEndColor = Color.WhiteSmoke;
		internal Color _GradientEndColorSelected = Color.SteelBlue;
		internal Color _GradientStartColorSelected = Color.WhiteSmoke;
		internal Color _BackColor = Color.White;
		internal Color _BackColorSelected = Color.WhiteSmoke;
		internal ColorTabEdgeStyle _EdgeStyle = ColorTabEdgeStyle.Square;
		internal Color _BorderColor = Color.Black;
		internal int _ImageIndex = -1;
		internal int _Height = 20;
		internal bool _LockScroll = false;
		#endregion

		/// <summary>
		/// Only code in this assembly can create a style, so instances come from the library
		/// itself.
		/// </summary>
		internal ColorTabStyle() { }

		#region /// CTS Properties ///
		public ColorTabEdgeStyle EdgeStyle {
			get {
				return _EdgeStyle;
			}
			set {
				_EdgeStyle = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public bool LockScroll {
			get {
				return _LockScroll;
			}
			set {
				_LockScroll = value;
				if(ColorTabStyleChanged != null) ColorTabStyleChanged(this, EventArgs.Empty);
			}
		}

		public int Height {
			get {
				return _Height;
			}
			set {
				_Height = value;
				// A negative height is raised to 0 before the event fires, so handlers never see a
				// negative value.
				if(_Height < 0) _Height = 0;
				if(ColorTabStyleChanged != null) ColorTabStyleChanged(this, EventArgs.Empty);
			}
		}

		public Font Font {
			get {
				return _Font;
			}
			set {
				_Font = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public Font FontSelected {
			get {
				return _FontSelected;
			}
			set {
				_FontSelected = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public bool ShowGradient {
			get {
				return _ShowGradient;
			}
			set {
				_ShowGradient = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public bool ShowBorder {
			get {
				return _ShowBorder;
			}
			set {
				_ShowBorder = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public Color GradientStartColor {
			get {
				return _GradientStartColor;
			}
			set {
				_GradientStartColor = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}
		public Color GradientEndColor {
			get {
				return _GradientEndColor;
			}
			set {
				_GradientEndColor = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public Color GradientStartColorSelected {
			get {
				return _GradientStartColorSelected;
			}
			set {
				_GradientStartColorSelected = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}
		public Color GradientEndColorSelected {
			get {
				return _GradientEndColorSelected;
			}
			set {
				_GradientEndColorSelected = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public Color ForeColor {
			get {
				return _ForeColor;
			}
			set {
				_ForeColor = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}
		public Color ForeColorSelected {
			get {
				return _ForeColorSelected;
			}
			set {
				_ForeColorSelected = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		public Color BackColor {
			get {
				return _BackColor;
			}
			set {
				_BackColor = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}
		public Color BackColorSelected {
			get {
				return _BackColorSelected;
			}
			set {
				_BackColorSelected = value;
				if(ColorTabAreaStyleChanged != null) ColorTabAreaStyleChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Unlike ShowBorder, a change of border colour raises ColorTabStyleChanged rather than the
		/// area event.
		/// </summary>
		public Color BorderColor {
			get {
				return _BorderColor;
			}
			set {
				_BorderColor = value;
				if(ColorTabStyleChanged != null) ColorTabStyleChanged(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
