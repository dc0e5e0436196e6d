/*
 * Paints a Windows Forms control as a button in one of two modes: a rectangle or ellipse in flat
 * or gradient colours, or, once ImageUp is set, a bitmap stretched over the control. Most property
 * setters store the value and call Invalidate. A mouse press or release flips the private Up/Down
 * state and redraws at once. Each draw first calls CollectColors to rebuild the pen and brushes
 * for the current state, then draws the body, the text and the icon. The text must come before the
 * icon, because DrawStringToButton stores the measured text size that DrawIconToButton reads for
 * Center and Right alignment.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace NORSALIO.ColorButton {
	public class ColorButton : ContainerControl {
		private enum State {		//The state of button.
			Up,
			Down,
		}

		#region Button
		/// <summary>
		/// Pen and brushes are thrown away and rebuilt by CollectColors on every draw, so their
		/// colours always match the state at that moment.
		/// </summary>
		private Pen m_pen;
		private SolidBrush m_brush;
		private SolidBrush m_textBrush;
		/// <summary>
		/// Small bitmap drawn beside the text; when set, the text's x position moves to leave room
		/// for it.
		/// </summary>
		private Bitmap m_Icon;
		/// <summary>
		/// A non-null value switches DrawButton from the colour path to the image path.
		/// </summary>
		private Bitmap m_ImageUp;
		private Bitmap m_ImageDown;
		/// <summary>
		/// Written by DrawStringToButton and read by DrawIconToButton within the same draw.
		/// </summary>
		private SizeF m_TextSize;

		#region /// Border Colors ///
		/// <summary>
		/// Fill colour while pressed, and also the first gradient colour in both states when
		/// DrawGradient is on.
		/// </summary>
		private Color m_BackDownColor = Color.White;
		private Color m_ForeDownColor = Color.Black;
		private Color m_BackColor = Color.White;
		private Color m_ForeColor = Color.Black;
		private Color m_ForeColorDisabled = Color.Gray;
		private State m_State = State.Up;
		private ButtonShape m_ButtonShape = ButtonShape.Rectangle;
		private bool m_ShowGradient = false;
		private Direction m_GradientDirection = Direction.Vertical;
		private ButtonAlign m_ButtonAlign = ButtonAlign.User;
		private int m_ImageLeftMargin = 3;
		private int m_TextGraphicSpace = 3;
		private bool m_ImageShift = true;
		private bool m_TextShift = true;
		private bool m_TransparentIcon = true;
		private bool m_TransparentImage = true;
		#endregion

		#region Public property.
		public ButtonAlign Align {
			get { return m_ButtonAlign; }
			set {
				m_ButtonAlign = value;
				Invalidate();
			}
		}

		public bool TextShift {
			get { return m_TextShift; }
			set {
				m_TextShift = value;
				Invalidate();
			}
		}

		public Direction GradientDirection {
			get { return m_GradientDirection; }
			set {
				m_GradientDirection = value;
				Invalidate();
			}
		}

		public bool DrawGradient {
			get { return m_ShowGradient; }
			set {
				m_ShowGradient = value;
				Invalidate();
			}
		}

		public bool IconShift {
			get { return m_ImageShift; }
			set {
				m_ImageShift = value;
				Invalidate();
			}
		}

		public bool TransparentIcon {
			get { return m_TransparentIcon; }
			set {
				m_TransparentIcon = value;
				Invalidate();
			}
		}
		public bool TransparentImage {
			get { return m_TransparentImage; }
			set {
				m_TransparentImage = value;
				Invalidate();
			}
		}

		public int IconTextSpace {
			get { return m_TextGraphicSpace; }
			set {
				m_TextGraphicSpace = value;
				Invalidate();
			}
		}

		public int IconMargin {
			get { return m_ImageLeftMargin; }
			set {
				m_ImageLeftMargin = value;
				Invalidate();
			}
		}

		public Bitmap Icon {
			get { return m_Icon; }
			set {
				m_Icon = value;
				Invalidate();
			}
		}

		public Bitmap ImageUp {
			get { return m_ImageUp; }
			set {
				m_ImageUp = value;
				Invalidate();
			}
		}

		public Bitmap ImageDown {
			get { return m_ImageDown; }
			set {
				m_ImageDown = value;
				Invalidate();
			}
		}

		public ButtonShape Shape {
			get { return m_ButtonShape; }
			set {
				m_ButtonShape = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The value is kept in a private field and also passed to the base control, so both stay
		/// in step; the getter reads the field.
		/// </summary>
		public override Color BackColor {
			get { return m_BackColor; }
			set {
				m_BackColor = value;
				base.BackColor = value;
				Invalidate();
			}
		}
		public override Color ForeColor {
			get { return m_ForeColor; }
			set {
				m_ForeColor = value;
				base.ForeColor = value;
				Invalidate();
			}
		}
		public Color BackDownColor {
			get { return m_BackDownColor; }
			set {
				m_BackDownColor = value;
				Invalidate();
			}
		}
		public Color ForeColorDisabled {
			get { return m_ForeColorDisabled; }
			set {
				m_ForeColorDisabled = value;
				Invalidate();
			}
		}
		public Color ForeDownColor {
			get { return m_ForeDownColor; }
			set {
				m_ForeDownColor = value;
				Invalidate();
			}
		}

		public override string Text {
			get { return base.Text; }
			set {
				base.Text = value;
				Invalidate();
			}
		}
		#endregion
		#endregion

		public ColorButton() {
			// Sizes are laid out against 96 DPI and scaled for other screen resolutions.
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			Size = new Size(80, 20);
		}

		private void DrawButton(Graphics g) {
			if(m_ImageUp == null)
				DrawColorButton(g);
			else
				DrawImageButton(g);
		}

		/// <summary>
		/// Disposes the previous pen and brushes before creating new ones, so repeated draws do not
		/// pile up GDI objects.
		/// </summary>
		private void CollectColors() {
			if(m_brush != null) m_brush.Dispose();
			if(m_textBrush != null) m_textBrush.Dispose();
			if(m_pen != null) m_pen.Dispose();
			if(m_State == State.Up) {
				m_brush = new SolidBrush(m_BackColor);
				m_textBrush = new SolidBrush(m_ForeColor);
				m_pen = new Pen(m_ForeColor);
			} else {
				m_brush = new SolidBrush(m_BackDownColor);
				m_textBrush = new SolidBrush(m_ForeDownColor);
				m_pen = new Pen(m_ForeDownColor);
			}

			// A disabled button only changes its text colour; the pen and fill keep the colours of
			// the current state.
			if(!Enabled) {
				m_textBrush.Dispose();
				m_textBrush = new SolidBrush(m_ForeColorDisabled);
			}
		}

		private void DrawColorButton(Graphics g) {
			CollectColors();

			switch(m_ButtonShape) {
				case ButtonShape.Ellipse:
					if(m_ShowGradient)
						Gradient.Draw(g, Bounds, m_BackDownColor, BackColor, (int)m_GradientDirection, (int)m_ButtonShape);
					else
						g.FillEllipse(m_brush, 0, 0, Width - 1, Height - 1);
					g.DrawEllipse(m_pen, 0, 0, Width - 1, Height - 1);
					break;
				case ButtonShape.Rectangle:
					if(m_ShowGradient)
						Gradient.Draw(g, Bounds, m_BackDownColor, BackColor, (int)m_GradientDirection, (int)m_ButtonShape);
					else
						g.FillRectangle(m_brush, 0, 0, Width, Height);
					// The fill covers the full size, but the border stops one pixel short, because
					// DrawRectangle also paints the pixel at its right and bottom edges.
					g.DrawRectangle(m_pen, 0, 0, Width - 1, Height - 1);
					break;
			}
			DrawStringToButton(g);
			DrawIconToButton(g);
		}

		private void DrawImageButton(Graphics g) {
			CollectColors();
			ImageAttributes _ImageAttribute = new ImageAttributes();
			if(m_State == State.Up) {
				if(m_TransparentImage) {
					// The colour of the top-left pixel becomes transparent everywhere that exact
					// colour appears in the image.
					_ImageAttribute.SetColorKey(m_ImageUp.GetPixel(0, 0), m_ImageUp.GetPixel(0, 0));
					}
				g.DrawImage(m_ImageUp, new Rectangle(0, 0, Width, Height), 0, 0, m_ImageUp.Width, m_ImageUp.Height, GraphicsUnit.Pixel, _ImageAttribute);
				} else {
				if(m_ImageDown != null) {
					if(m_TransparentImage) {
						_ImageAttribute.SetColorKey(m_ImageDown.GetPixel(0, 0), m_ImageDown.GetPixel(0, 0));
						}
					g.DrawImage(m_ImageDown, new Rectangle(0, 0, Width, Height), 0, 0, m_ImageDown.Width, m_ImageDown.Height, GraphicsUnit.Pixel, _ImageAttribute);
					} else {
					// When no pressed image is set, a pressed button shows a plain fill in
					// BackDownColor, with the text and icon still drawn on top.
					g.Clear(m_BackDownColor);
					}
				}
			_ImageAttribute.Dispose();
			DrawStringToButton(g);
			DrawIconToButton(g);
		}

		private void DrawStringToButton(Graphics g) {
			m_TextSize = g.MeasureString(Text, Font);
			float x = 0.0f;
			float y = 0.0f;

			// For example, with Center, Width 80, a 16 px icon and 40 px of text, x = (80 + 16 + 3
			// - 40) / 2 = 29.5.
			switch(m_ButtonAlign) {
				case ButtonAlign.User:
					if(m_Icon == null)
						x = (Width - m_TextSize.Width) / 2;
					else
						x = m_Icon.Width + m_ImageLeftMargin + m_TextGraphicSpace;
					break;
				case ButtonAlign.Left:
					if(m_Icon == null)
						x = 5;
					else
						x = 5 + m_Icon.Width + 3;
					break;
				case ButtonAlign.Center:
					if(m_Icon == null)
						x = (Width - m_TextSize.Width) / 2;
					else
						x = (Width + m_Icon.Width + 3 - m_TextSize.Width) / 2;
					break;
				case ButtonAlign.Right:
					if(m_Icon == null)
						x = Width - (m_TextSize.Width + 5);
					else
						x = Width - (m_TextSize.Width + 5);
					break;
			}
			// The text is centred vertically only when it is shorter than the control; otherwise
			// it starts at the top.
			if(m_TextSize.Height < Height)
				y = (Height - m_TextSize.Height) / 2;
			// When pressed, the text moves one pixel right and down to suggest a pushed face.
			if(m_TextShift && m_State == State.Down) {
				x++; y++;
			}
			g.DrawString(Text, Font, m_textBrush, x, y);
		}

		private void DrawIconToButton(Graphics g) {
			if(m_Icon != null) {
				ImageAttributes _ImageAttribute = new ImageAttributes();
				if(m_TransparentIcon)
					_ImageAttribute.SetColorKey(m_Icon.GetPixel(0, 0), m_Icon.GetPixel(0, 0));
				Rectangle _Dest = new Rectangle();
				Rectangle _ImgPos = new Rectangle(0, 0, m_Icon.Width, m_Icon.Height);
				// Each case centres the icon vertically. For example, with Right, Width 80, a 16
				// px icon and 40 px of text, the icon starts at 80 - 64 = 16, so it ends 3 px
				// before the text at 35.
				switch(m_ButtonAlign) {
					case ButtonAlign.User:
						_Dest = new Rectangle(m_ImageLeftMargin, (Height - m_Icon.Height) / 2, m_Icon.Width, m_Icon.Height);
						break;
					case ButtonAlign.Left:
						_Dest = new Rectangle(5, (Height - m_Icon.Height) / 2, m_Icon.Width, m_Icon.Height);
						break;
					case ButtonAlign.Center:
						_Dest = new Rectangle((int)((Width - m_Icon.Width - 3 - m_TextSize.Width) / 2), (Height - m_Icon.Height) / 2, m_Icon.Width, m_Icon.Height);
						break;
					case ButtonAlign.Right:
						_Dest = new Rectangle((int)(Width - (m_Icon.Width + 3 + m_TextSize.Width + 5)), (Height - m_Icon.Height) / 2, m_Icon.Width, m_Icon.Height);
						break;
				}
				if(m_State == State.Down && m_ImageShift)
					_Dest.Offset(1, 1);
				// If the draw with the colour key throws, the icon is drawn again without
				// transparency.
				try {
					g.DrawImage(m_Icon, _Dest, 0, 0, m_Icon.Width, m_Icon.Height, GraphicsUnit.Pixel, _ImageAttribute);
					} catch(Exception) {
					g.DrawImage(m_Icon, _Dest, _ImgPos, GraphicsUnit.Pixel);
					}
				_ImageAttribute.Dispose();
				}
			}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		#region Event.
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// Draws on a new Graphics for the control. Clearing with the parent's colour makes the
			// corners outside an ellipse match the surface behind it, so a parent must be present.
			Graphics g = CreateGraphics();
			g.Clear(Parent.BackColor);
			DrawButton(g);
			g.Dispose();
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			Invalidate();
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			// Draws the pressed look right away instead of waiting for a queued paint.
			m_State = State.Down;
			Graphics g = CreateGraphics();
			DrawButton(g);
			g.Dispose();
		}
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			// Any exception thrown while redrawing the released state is swallowed.
			try {
				m_State = State.Up;
				Graphics g = CreateGraphics();
				DrawButton(g);
				g.Dispose();
				} catch(Exception) { }
		}
		/// <summary>
		/// The base background painting is skipped because OnPaint clears the surface itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
			//Not to draw background.
		}
		protected override void OnEnabledChanged(EventArgs e) {
			// Repaints first, so the disabled text colour shows as soon as Enabled changes.
			Refresh();
			base.OnEnabledChanged(e);
		}
		#endregion
	}
}
