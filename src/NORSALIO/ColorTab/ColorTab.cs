/*
 * Draws a tab strip along the top or bottom edge of a panel whose child controls are the tab
 * pages, and shows only the page at SelectedIndex by giving it the body area while every other
 * child gets zero width. Each paint measures each tab's text, lays the tabs out left to right
 * starting at minus the scroll offset, and records every tab and button rectangle in a
 * bounding-box list. Mouse clicks are resolved against that list, so hit testing and
 * ScrollIntoView reflect the last paint. When the tabs overflow, or the selector mode is Always, a
 * button on the strip opens a drop-down list of tab names or scrolls the strip by 30 pixels. A
 * tag-plus-rectangle record, a banded gradient filler and a column descriptor for the drop-down
 * list support this.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Drawing.Imaging;

namespace NORSALIO.ColorTab
{
    // ColorTab UI component.
    public class ColorTab : System.Windows.Forms.Panel
    {
        #region Objects
        /// <summary>
        /// Pixels the strip is scrolled left; OnPaint starts the first tab at minus this value, and
        /// the scroll buttons and ScrollIntoView change it.
        /// </summary>
        private int _TabOffset = 0;
        /// <summary>
        /// Index into Controls of the shown page; -1 means none, and SelectedTab then returns null.
        /// </summary>
        private int _SelectedIndex = -1;
        private ColorTabPosition _TabPosition = ColorTabPosition.Top;
        private ColorTabPageCollection _ColorTabPages;
        /// <summary>
        /// Tab and button rectangles from the latest paint, tagged with the page or a button name;
        /// OnPaint clears and rebuilds it, and HandleClick, DrawSeparators and ScrollIntoView read
        /// it.
        /// </summary>
        private BoundingBoxCollection _BoundingBoxes;
        private ColorTabStyle _TabStyle = new ColorTabStyle();
        private ColorTabSeparator _ColorTabSeparator = new ColorTabSeparator();
        private ColorTabSelector _ColorTabSelector = new ColorTabSelector();
        private ImageList _ImageList;
        /// <summary>
        /// Graphics of the paint in progress, used by the Draw helpers and GetTabWidth;
        /// DrawTabSelectorList swaps in its own short-lived one.
        /// </summary>
        private Graphics _Graphics;
        /// <summary>
        /// Width left to the right of the last tab at the latest paint; a negative value means the
        /// tabs overflow, which brings up the selector button.
        /// </summary>
        private int _EmptySpace = 0;
        /// <summary>
        /// Left pad comes before the content, center pad sits between image and text, right pad
        /// follows; only tabs with an image add the center pad.
        /// </summary>
        private int _TabPadLeft = 5;
        private int _TabPadCenter = 5;
        private int _TabPadRight = 3;
        /// <summary>
        /// Strip height in device pixels, recomputed from the style height on each paint; ShowTabs
        /// and InvalidateTabs use 20 until the first paint.
        /// </summary>
        private int _ScaleTabHeight = 20;
        #endregion
        // CONSTRUCTOR, EVENT HANDLING
        #region Constructor and Event Handling
        public event EventHandler SelectedTabChanged;
        // Constructor
        public ColorTab()
            : base()
        {
            SelectedTabChanged = null;
            // The separator draws relative to its parent; OnPaint sets this again before drawing.
            _ColorTabSeparator.Parent = this;
            // The drop-down list reports row clicks, focus loss and changes back to this control;
            // the ColorTabSelector setter moves these three handlers when a new selector is
            // assigned.
            _ColorTabSelector.Click += new System.EventHandler(TabSelectorList_Click);
            _ColorTabSelector.LostFocus += new System.EventHandler(TabSelectorList_LostFocus);
            _ColorTabSelector.Changed += new System.EventHandler(TabSelector_Changed);
            // The list starts closed: a control without a parent counts as visible.
            _ColorTabSelector.Visible = false;
            // Layout-affecting style changes repaint everything and re-place the pages, while
            // area-only changes repaint just the strip band.
            _TabStyle.ColorTabStyleChanged += new System.EventHandler(ColorTabStyleChanged);
            _TabStyle.ColorTabAreaStyleChanged += new System.EventHandler(ColorTabAreaStyleChanged);
            _BoundingBoxes = new BoundingBoxCollection();
            _ColorTabPages = new ColorTabPageCollection(this);
            _SelectedIndex = -1;
        }

        /// <summary>
        /// Raises SelectedTabChanged with this control as sender; the SelectedIndex setter calls it
        /// after the pages have been re-placed and before the strip repaints.
        /// </summary>
        internal void OnSelectedTabChanged(EventArgs e)
        {
            if (SelectedTabChanged != null)
            {
                SelectedTabChanged(this, e);
            }
        }

        internal void ColorTabStyleChanged(object sender, EventArgs e)
        { this.Invalidate(); ShowTabs(); }

        internal void ColorTabAreaStyleChanged(object sender, EventArgs e)
        { InvalidateTabs(); }
        #endregion

        // METHODS
        #region Methods
        public void SelectTab(ColorTabPage colorTabPage)
        {
            // The index comes from Controls, not ColorTabPages, so the page must already be a
            // child; a page that is not a child gives -1 and nothing is shown.
            SelectedIndex = this.Controls.IndexOf(colorTabPage);
        }

        /// <summary>
        /// Makes every child visible but collapses all except SelectedIndex to zero width. The
        /// shown page fills the body with a 2-pixel margin, e.g. a 200x150 panel with a 20-pixel
        /// top strip gives it (2, 21, 196, 127).
        /// </summary>
        internal void ShowTabs()
        {
            int s = 0;
            foreach (Control control in this.Controls)
            {
                s = this.Controls.IndexOf(control);
                control.Visible = true;
                if (!(s == SelectedIndex)) { control.Width = 0; } else
                {
                    if (this.ColorTabPosition == ColorTabPosition.Top)
                        control.Bounds = new Rectangle(2, _ScaleTabHeight + 1, this.Width - 4, this.Height - (_ScaleTabHeight + 3));
                    else
                        control.Bounds = new Rectangle(2, 2, this.Width - 4, this.Height - (_ScaleTabHeight + 3));
                }
            }
        }

        /// <summary>
        /// Repaints only the strip band, e.g. (0, Height - 20, Width, 20) for a bottom strip 20
        /// pixels high, using the height cached at the last paint.
        /// </summary>
        internal void InvalidateTabs()
        {
            if (this.ColorTabPosition == ColorTabPosition.Top)
                this.Invalidate(new Rectangle(0, 0, this.Width, _ScaleTabHeight));
            else
                this.Invalidate(new Rectangle(0, this.Height - _ScaleTabHeight, this.Width, _ScaleTabHeight));
        }

        /// <summary>
        /// Page bounds and the empty-space fill depend on the size, so a resize re-places the page
        /// and repaints the whole control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ShowTabs();
            this.Invalidate();
        }

        /// <summary>
        /// Background painting is skipped because OnPaint fills both the strip and the body itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _Graphics = e.Graphics;
            // Converts the style's tab height into device pixels for this Graphics; the cached
            // result feeds ShowTabs, InvalidateTabs and the borders until the next paint.
            _ScaleTabHeight = ManualScale.Height(e.Graphics, _TabStyle.Height);
            _ColorTabSeparator.Parent = this;
            // Strip top is 0 for a top strip, or e.g. 150 - 20 = 130 for a bottom strip on a
            // 150-high control.
            int _YPosition = this.ColorTabPosition == ColorTabPosition.Top ? 0 : this.Height - _ScaleTabHeight;
            // Boxes from the previous paint are dropped so hit testing matches what this paint
            // draws.
            _BoundingBoxes.Clear();

            ColorTabPage _CurrentColorTabPage;
            Rectangle _ColorTabSize;
            // With an offset of 30 the first tab starts at x = -30 and is partly clipped on the
            // left.
            int _StartOfNextTab = -_TabOffset;
            bool b_HasImage = false;
            SizeF _TabSize;
            int _TabWidth;
            int i = 0;
            for (; i < _ColorTabPages.Count; i++)
            {
                _CurrentColorTabPage = _ColorTabPages[i] as ColorTabPage;

                _TabSize = GetTabWidth(_CurrentColorTabPage);

                b_HasImage = false;
                // An image is used only when an image list is set and the page's ImageIndex falls
                // inside it.
                if (_ImageList != null)
                    if (_CurrentColorTabPage.ImageIndex > -1 && _CurrentColorTabPage.ImageIndex < _ImageList.Images.Count)
                        b_HasImage = true;

                // With 50-pixel text a tab is 5 + 50 + 5 + 3 = 63 wide with an image and 5 + 50 +
                // 3 = 58 without.
                if (b_HasImage)
                    _TabWidth = (int)_TabSize.Width + _TabPadLeft + _TabPadCenter + _TabPadRight;
                else
                    _TabWidth = (int)_TabSize.Width + _TabPadLeft + _TabPadRight;

                // Unselected tabs are one pixel shorter than the strip, and at the bottom they
                // also move down one pixel, leaving the row beside the body to the selected tab.
                if (!_CurrentColorTabPage.IsSelected)
                {
                    if (this.ColorTabPosition == ColorTabPosition.Top)
                        _ColorTabSize = new Rectangle(_StartOfNextTab, _YPosition, _TabWidth, _ScaleTabHeight - 1);
                    else
                        _ColorTabSize = new Rectangle(_StartOfNextTab, _YPosition + 1, _TabWidth, _ScaleTabHeight - 1);
                    DrawNonSelectedTab(_ColorTabSize);
                    DrawTabContent(_ColorTabSize, _CurrentColorTabPage, b_HasImage);
                }
                else
                {
                    // The selected box starts one pixel left of its slot; the fill here and
                    // DrawSelectedTabBorder both add the pixel back, while content and the hit box
                    // keep the shifted rectangle.
                    _ColorTabSize = new Rectangle(_StartOfNextTab - 1, _YPosition, _TabWidth, _ScaleTabHeight);
                    DrawSelectedTab(new Rectangle(_ColorTabSize.X + 1, _ColorTabSize.Y, _ColorTabSize.Width, _ColorTabSize.Height));
                    DrawTabContent(_ColorTabSize, _CurrentColorTabPage, b_HasImage);
                    DrawSelectedTabBorder(_ColorTabSize);
                }

                // The stored rectangle is the one content was drawn in; clicks and separators
                // later use it.
                _BoundingBoxes.Add(new BoundingBox(_CurrentColorTabPage, _ColorTabSize));
                _StartOfNextTab += _TabWidth;
            }

            SolidBrush _solidBrush = new SolidBrush(_TabStyle.BackColor);

            // A 300-wide control with tabs ending at 250 leaves 50; tabs ending at 320 give -20,
            // which makes the selector button appear below.
            _EmptySpace = this.Width - _StartOfNextTab;
            //empty space between last tab and right edge of the control
            if (this.ColorTabPosition == ColorTabPosition.Top)
            {
                _ColorTabSize = new Rectangle(_StartOfNextTab, _YPosition, _EmptySpace, _ScaleTabHeight - 1);
                if (_TabStyle.ShowGradient)
                {
                    // The gradient filler is moved one pixel left, the same shift
                    // DrawNonSelectedTab gives gradient tabs, so the filler meets the last tab.
                    _ColorTabSize.Offset(-1, 0);
                    Gradient.FillRectangle(e.Graphics, _ColorTabSize, _TabStyle.GradientStartColor, _TabStyle.GradientEndColor, 0);
                }
                else
                {
                    e.Graphics.FillRectangle(_solidBrush, _ColorTabSize);
                }

                // The body is filled with the selected tab's closing color, so the selected tab
                // runs into the page without a visible seam.
                if (_TabStyle.ShowGradient)
                    e.Graphics.FillRectangle(new SolidBrush(_TabStyle.GradientEndColorSelected), 0, _ScaleTabHeight, this.Width, this.Height - _ScaleTabHeight);
                else
                    e.Graphics.FillRectangle(new SolidBrush(_TabStyle.BackColorSelected), 0, _ScaleTabHeight, this.Width, this.Height - _ScaleTabHeight);
            }
            else //if Bottom
            {
                // At the bottom the gradient colors are swapped, as in the tab fills, so the
                // shading mirrors the top layout.
                if (_TabStyle.ShowGradient)
                    _ColorTabSize = new Rectangle(_StartOfNextTab - 1, _YPosition + 1, _EmptySpace, _ScaleTabHeight - 1);
                else
                    _ColorTabSize = new Rectangle(_StartOfNextTab, _YPosition + 1, _EmptySpace, _ScaleTabHeight - 1);
                if (_TabStyle.ShowGradient)
                    Gradient.FillRectangle(e.Graphics, _ColorTabSize, _TabStyle.GradientEndColor, _TabStyle.GradientStartColor, 0);
                else
                    e.Graphics.FillRectangle(_solidBrush, _ColorTabSize);
                if (_TabStyle.ShowGradient)
                    e.Graphics.FillRectangle(new SolidBrush(_TabStyle.GradientEndColorSelected), 0, 0, this.Width, this.Height - _ScaleTabHeight);
                else
                    e.Graphics.FillRectangle(new SolidBrush(_TabStyle.BackColorSelected), 0, 0, this.Width, this.Height - _ScaleTabHeight);
            }

            // Separators and the page border go after every fill so the fills cannot cover them.
            DrawSeparators();
            DrawTabPageBorder();

            // Mode Never hides the button; mode Always shows it; any other mode shows it only
            // while the tabs overflow.
            if (!(_ColorTabSelector.ShowTabSelector == ColorTabSelectorShowMode.Never))
            {
                if (
                _ColorTabSelector.ShowTabSelector == ColorTabSelectorShowMode.Always
                    ||
                _EmptySpace < 0
                    )
                    DrawTabSelectorButton(_YPosition);
            }
            _solidBrush.Dispose();
        }

        /// <summary>
        /// The selected tab is measured with the selected font because that font may change its
        /// width; this reads _Graphics, so a Graphics must already be current.
        /// </summary>
        internal SizeF GetTabWidth(ColorTabPage ctp)
        {
            if (ctp.IsSelected) return _Graphics.MeasureString(ctp.TabText, _TabStyle.FontSelected);
            else return _Graphics.MeasureString(ctp.TabText, _TabStyle.Font);
        }

        /// <summary>
        /// Counts rows if the tab texts wrapped at the control width, without pads: when the
        /// running sum passes Width a new row starts and the same tab is measured again, e.g. texts
        /// 80, 80, 80 in a 200-wide control give 2 rows.
        /// </summary>
        private int NumberOfTabRows()
        {
            int r = 1;
            int w = 0;
            SizeF ss;
            Graphics g = this.CreateGraphics();
            for (int i = 0; i < _ColorTabPages.Count; i++)
            {
                ColorTabPage c = _ColorTabPages[i] as ColorTabPage;
                if (c.IsSelected)
                    ss = g.MeasureString(c.TabText, _TabStyle.FontSelected);
                else
                    ss = g.MeasureString(c.TabText, _TabStyle.Font);
                w += (int)ss.Width;
                if (w > this.Width)
                {
                    w = 0;
                    r += 1;
                    i--;
                }
            }

            g.Dispose();

            return r;
        }

        private void DrawSeparators()
        {
            // Separators are drawn only between two neighboring unselected page boxes, so no
            // separator touches the selected tab; the next box must match the ColorTabPage type by
            // its full name.
            if (_ColorTabSeparator.Equals(null)) return;

            ColorTabPage _NextColorTabPage;
            int s = 0;
            for (; s < _BoundingBoxes.Count; s++)
            {
                if ((_NextColorTabPage = _BoundingBoxes[s].Tag as ColorTabPage) != null)
                {
                    if (!_NextColorTabPage.IsSelected)
                    {
                        if (s < _BoundingBoxes.Count - 1)
                        {
                            if (_BoundingBoxes[s + 1].Tag.GetType().ToString().Equals("NORSALIO.ColorTab.ColorTabPage"))
                            {
                                if (!((ColorTabPage)_BoundingBoxes[s + 1].Tag).IsSelected)
                                {
                                    // The separator draws against the left tab's box.
                                    _ColorTabSeparator.ParentTabArea = _BoundingBoxes[s].Bounds;
                                    _ColorTabSeparator.Draw(_Graphics);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DrawTabContent(Rectangle r, ColorTabPage tabPage, bool hasImage)
        {
            // Unselected content moves one pixel left to follow the gradient tab fill, and for a
            // top strip one pixel down to sit in the shorter tab.
            if (_TabPosition.Equals(ColorTabPosition.Top))
            {
                if (!tabPage.IsSelected)
                    r.Offset(-1, 1);
            }
            else
            {
                if (!tabPage.IsSelected)
                    r.Offset(-1, 0);
            }

            // The 16x16 image sits at the left pad; the text is then centered in the box moved
            // right by 6 for the selected tab or by the left pad otherwise, with 2 pixels cut from
            // the bottom.
            if (hasImage)
            {
                if (!tabPage.IsSelected)
                    DrawImage(new Rectangle(r.Left + _TabPadLeft, r.Top + 1, 16, 16), (Bitmap)_ImageList.Images[tabPage.ImageIndex], true);
                else
                    DrawImage(new Rectangle(r.Left + _TabPadLeft, r.Top + 2, 16, 16), (Bitmap)_ImageList.Images[tabPage.ImageIndex], true);

                if (tabPage.IsSelected)
                    StringTools.DrawCenteredText(tabPage.TabText, new SolidBrush(_TabStyle.ForeColorSelected), _TabStyle.FontSelected, _Graphics, new Rectangle(r.Left + 6, r.Top, r.Width, r.Height - 2));
                else
                    StringTools.DrawCenteredText(tabPage.TabText, new SolidBrush(_TabStyle.ForeColor), _TabStyle.Font, _Graphics, new Rectangle(r.Left + _TabPadLeft, r.Top, r.Width, r.Height - 2));
            }
            else
            {
                if (tabPage.IsSelected)
                    StringTools.DrawCenteredText(tabPage.TabText, new SolidBrush(_TabStyle.ForeColorSelected), _TabStyle.FontSelected, _Graphics, new Rectangle(r.Left, r.Top, r.Width, r.Height - 2));
                else
                    StringTools.DrawCenteredText(tabPage.TabText, new SolidBrush(_TabStyle.ForeColor), _TabStyle.Font, _Graphics, new Rectangle(r.Left, r.Top, r.Width, r.Height - 2));
            }
        }

        /// <summary>
        /// The gradient runs start-to-end from the top for a top strip and is reversed for a bottom
        /// strip, so in both positions the selected end color lies next to the body OnPaint fills
        /// with it.
        /// </summary>
        private void DrawSelectedTab(Rectangle r)
        {
            if (_TabStyle.ShowGradient)
            {
                if (_TabPosition == ColorTabPosition.Top)
                    Gradient.FillRectangle(_Graphics, r,
                        _TabStyle.GradientStartColorSelected, _TabStyle.GradientEndColorSelected, 0);
                else
                    Gradient.FillRectangle(_Graphics, r,
                        _TabStyle.GradientEndColorSelected, _TabStyle.GradientStartColorSelected, 0);
            }
            else _Graphics.FillRectangle(new SolidBrush(_TabStyle.BackColorSelected), r);
        }

        /// <summary>
        /// Gradient tabs move one pixel left; bottom strips get the colors reversed, as the
        /// selected tab does.
        /// </summary>
        private void DrawNonSelectedTab(Rectangle r)
        {
            if (_TabStyle.ShowGradient)
            {
                r.X -= 1;
                if (_TabPosition == ColorTabPosition.Top)
                    Gradient.FillRectangle(_Graphics, r,
                        _TabStyle.GradientStartColor, _TabStyle.GradientEndColor, 0);
                else
                    Gradient.FillRectangle(_Graphics, r,
                        _TabStyle.GradientEndColor, _TabStyle.GradientStartColor, 0);

            }
            else
            {
                _Graphics.FillRectangle(new SolidBrush(_TabStyle.BackColor), r);
            }
        }

        /// <summary>
        /// Outlines the selected tab on three sides, leaving the side toward the body open, then
        /// draws the body's edge line on both sides of the tab so it joins DrawTabPageBorder.
        /// </summary>
        private void DrawSelectedTabBorder(Rectangle r)
        {
            if (!_TabStyle.ShowBorder) return;
            SolidBrush _brush = new SolidBrush(_TabStyle.BorderColor);
            // Undoes the one-pixel left shift OnPaint gave the selected box.
            r.Offset(1, 0);
            if (this.ColorTabPosition == ColorTabPosition.Top)
            {
                //border around selected tab
                _Graphics.FillRectangle(_brush, r.Left, r.Top, 1, r.Height); // left border vertical
                _Graphics.FillRectangle(_brush, r.Right - 1, r.Top, 1, r.Height); // right border vertical
                _Graphics.FillRectangle(_brush, r.Left, r.Top, r.Width, 1); // top border horizontal
                //missing piece of border between tab page and selected tab  
                _Graphics.FillRectangle(_brush, r.Top, r.Height - 1, r.Left, 1); // botom border horizontal left portion
                _Graphics.FillRectangle(_brush, r.Right, r.Height - 1, this.Width - r.Right, 1); // botom border horizontal right portion

                // Round style passes the tab box, the unselected fill color and the border color
                // to DrawShape.RoundEdge, with one set of four flags for a top strip and another
                // for a bottom strip.
                if (_TabStyle.EdgeStyle.Equals(ColorTabEdgeStyle.Round))
                {
                    if (_TabStyle.ShowGradient)
                        DrawShape.RoundEdge(_Graphics, r, _TabStyle.GradientStartColor,
                            _TabStyle.BorderColor, true, true, false, false);
                    else
                        DrawShape.RoundEdge(_Graphics, r, _TabStyle.BackColor,
                            _TabStyle.BorderColor, true, true, false, false);
                }
            }
            else //at bottom
            {
                _Graphics.FillRectangle(_brush, r.Left, r.Top, 1, r.Height); // left border vertical
                _Graphics.FillRectangle(_brush, r.Right - 1, r.Top, 1, r.Height); // right border vertical
                _Graphics.FillRectangle(_brush, r.Left, r.Bottom - 1, r.Width, 1); // bottom border horizontal
                //missing piece of border between tab page and selected tab  
                _Graphics.FillRectangle(_brush, 0, r.Top, r.Left, 1); // top border horizontal left portion
                _Graphics.FillRectangle(_brush, r.Right, r.Top, this.Width - r.Right, 1); // top border horizontal riht portion
                if (_TabStyle.EdgeStyle.Equals(ColorTabEdgeStyle.Round))
                {
                    if (_TabStyle.ShowGradient)
                    {
                        DrawShape.RoundEdge(_Graphics, r, _TabStyle.GradientStartColor,
                            _TabStyle.BorderColor, false, false, true, true);
                    }
                    else
                        DrawShape.RoundEdge(_Graphics, r, _TabStyle.BackColor,
                            _TabStyle.BorderColor, false, false, true, true);
                }
            }
        }

        /// <summary>
        /// Draws the three body sides that do not face the strip; the fourth side is drawn by
        /// DrawSelectedTabBorder around the selected tab.
        /// </summary>
        private void DrawTabPageBorder()
        {
            if (!_TabStyle.ShowBorder) return;

            Pen _pen = new Pen(_TabStyle.BorderColor);
            switch (this.ColorTabPosition)
            {
                case ColorTabPosition.Top:
                    _Graphics.DrawLine(_pen, 0, _ScaleTabHeight, 0, this.Bottom - 1);
                    _Graphics.DrawLine(_pen, 0, this.Bottom - 1, this.Right - 1, this.Bottom - 1);
                    _Graphics.DrawLine(_pen, this.Right - 1, this.Bottom - 1, this.Right - 1, _ScaleTabHeight);
                    break;
                case ColorTabPosition.Bottom:
                    _Graphics.DrawLine(_pen, 0, 0, 0, this.Bottom - _ScaleTabHeight);
                    _Graphics.DrawLine(_pen, 0, 0, this.Right - 1, 0);
                    _Graphics.DrawLine(_pen, this.Right - 1, 0, this.Right - 1, this.Bottom - _ScaleTabHeight);
                    break;
            }
            _pen.Dispose();
        }

        /// <summary>
        /// When transparent is set, the top-left pixel's color becomes the color key, so pixels of
        /// exactly that color are left undrawn; the whole bitmap is scaled into r.
        /// </summary>
        private void DrawImage(Rectangle r, Bitmap bmp, bool transparent)
        {

            ImageAttributes _imageAttributes = new ImageAttributes();

            if (transparent)
                _imageAttributes.SetColorKey(
                   bmp.GetPixel(0, 0), bmp.GetPixel(0, 0));

            _Graphics.DrawImage
                (bmp, r, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, _imageAttributes);
            // The callers pass the copy that the image list hands out for each read.
            _imageAttributes.Dispose();
            bmp.Dispose();
        }

        /// <summary>
        /// A negative SelectedRow means no row was hit and the click is ignored; otherwise the
        /// picked row becomes SelectedIndex and the list closes.
        /// </summary>
        private void TabSelectorList_Click(object s, EventArgs e)
        {
            if (_ColorTabSelector.SelectedRow >= 0)
            {
                SelectedIndex = _ColorTabSelector.SelectedRow;
                _ColorTabSelector.Visible = false;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Closing on focus loss lets a click anywhere else dismiss the list.
        /// </summary>
        private void TabSelectorList_LostFocus(object s, EventArgs e)
        {
            _ColorTabSelector.Visible = false;
            this.Invalidate();
        }

        /// <summary>
        /// Changes reported by the selector re-place the page and repaint the strip.
        /// </summary>
        private void TabSelector_Changed(object s, EventArgs e)
        {
            ShowTabs();
            InvalidateTabs();
        }

        /// <summary>
        /// At unit scale a 300-wide control gets an 18-wide button at x = 278; the scroll style
        /// widens it by 6 on each side, shifts it 6 left and splits it into two 15-wide halves
        /// covering x = 266 to 296.
        /// </summary>
        private void DrawTabSelectorButton(int y)
        {
            Rectangle r = new Rectangle(
                this.Width - ManualScale.Width(_Graphics, 22),
                y + ManualScale.Height(_Graphics, 2),
                ManualScale.Width(_Graphics, 18),
                _ScaleTabHeight - ManualScale.Height(_Graphics, 5));
            if (_TabPosition.Equals(ColorTabPosition.Bottom))
                r.Y += 1;

            if (_ColorTabSelector.Style == ColorTabSelectorStyle.DropDownList)
            {
                _ColorTabSelector.DrawTabSelectorListButton(r, _Graphics, (int)_TabPosition);
                // The button's box is added after the tab boxes, tagged with the name HandleClick
                // checks.
                _BoundingBoxes.Add(new BoundingBox("TabSelectorList", r));
            }
            else
            {
                r.Inflate(6, 0); r.Offset(-6, 0);
                //left button
                Rectangle b = new Rectangle(r.X, r.Y, r.Width / 2, r.Height);
                _ColorTabSelector.DrawTabSelectorScrollButton(b, _Graphics, 0);
                _BoundingBoxes.Add(new BoundingBox("TabSelectorScrollLeft", b));
                //right button
                b = new Rectangle(r.X + r.Width / 2, r.Y, r.Width / 2, r.Height);
                _ColorTabSelector.DrawTabSelectorScrollButton(b, _Graphics, 1);
                _BoundingBoxes.Add(new BoundingBox("TabSelectorScrollRight", b));
            }
        }

        /// <summary>
        /// Clicks are handled on mouse down against the boxes recorded by the last paint.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HandleClick(e.X, e.Y);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        public void HandleClick(int x, int y)
        {
            // No box under the point, or a box without a tag, leaves everything unchanged.
            BoundingBox bb = _BoundingBoxes.HitTest(x, y);

            if (bb == null)
                return;

            if (bb.Tag == null)
                return;

            // A page box selects that page and closes any open list.
            if (bb.Tag as ColorTabPage != null)
            {
                SelectTab((ColorTabPage)bb.Tag);
                _ColorTabSelector.Visible = false;
            }
            else
            {
                // The list button toggles: a second click closes the list and repaints instead of
                // rebuilding it.
                if (bb.Tag is string && bb.Tag as string == "TabSelectorList")
                {
                    if (_ColorTabSelector.Visible)
                    {
                        _ColorTabSelector.Visible = false;
                        this.Invalidate();
                        return;
                    }
                    DrawTabSelectorList();
                }

                // Scrolling left adds 30 only while fewer than 40 pixels remain free right of the
                // last tab, e.g. -20 free space allows it.
                if (bb.Tag is string && bb.Tag as string == "TabSelectorScrollLeft")
                {
                    if (_EmptySpace < 40)
                        _TabOffset += 30;
                    InvalidateTabs();
                }
                if (bb.Tag is string && bb.Tag as string == "TabSelectorScrollRight")
                {
                    // The offset never drops below zero: 20 becomes 0, 50 becomes 20.
                    if ((_TabOffset - 30) < 0)
                        _TabOffset -= _TabOffset;
                    else
                        _TabOffset -= 30;
                    InvalidateTabs();
                }
            }
        }

        /// <summary>
        /// Fills a one-column table with every tab's text, then sizes the list 100 scaled pixels
        /// wide with one row per tab plus a header row, e.g. 4 tabs at 17 pixels give 85. The list
        /// opens below a top strip or above a bottom strip, at the control's right edge.
        /// </summary>
        private void DrawTabSelectorList()
        {
            // This runs on a click, after the paint whose Graphics _Graphics holds has ended.
            _Graphics = this.CreateGraphics();

            DataTable tempTable = new DataTable();
            tempTable.Columns.Add("TabName", typeof(string));

            int _Width = ManualScale.Width(_Graphics, 100);
            int _Height = 17;
            //add the rows
            foreach (ColorTabPage c in _ColorTabPages)
                tempTable.Rows.Add(new object[] { c.TabText });

            if (this.ColorTabPosition == ColorTabPosition.Top)
                _ColorTabSelector.Bounds = new Rectangle(this.Right - _Width - 2, this.Top + _ScaleTabHeight, _Width, Math.Min(this.Parent.Height - this.Top, (tempTable.Rows.Count + 1) * ManualScale.Height(_Graphics, _Height)) + 2);
            else
            {
                int h = Math.Min(this.Bottom - _ScaleTabHeight, (tempTable.Rows.Count + 1) * ManualScale.Height(_Graphics, _Height));
                _ColorTabSelector.Bounds = new Rectangle(this.Right - _Width - 2, this.Bottom - _ScaleTabHeight - h, _Width, h);
            }
            _ColorTabSelector.BeginInit();
            // The header row shows a caption, is one row high and binds the list to the TabName
            // column.
            _ColorTabSelector.ColorTabList.Add(new ColorTabSelectorItem("Select Tab", new Rectangle(0, 0, _Width, ManualScale.Height(_Graphics, _Height)), "TabName"));
            _ColorTabSelector.DataSource = tempTable;
            _ColorTabSelector.EndInit();
            // Highlights row SelectedIndex; TabSelectorList_Click writes the picked row back into
            // SelectedIndex.
            _ColorTabSelector.SelectedRow = SelectedIndex;

            // The list is placed on the parent, not this panel, so it can extend past this
            // control; that is why its bounds are computed from Right, Top and Bottom.
            _ColorTabSelector.Parent = this.Parent;
            _ColorTabSelector.BringToFront();
            _ColorTabSelector.Visible = true;
            _ColorTabSelector.Focus();
            _Graphics.Dispose();
            this.Invalidate();
        }

        /// <summary>
        /// Uses the boxes from the last paint. If the selected tab's right edge passes Width - 30,
        /// the offset grows by the overrun plus 30, e.g. Width 300 and Right 290 add 50. If its
        /// left edge is negative, the offset shrinks by that overrun plus 30, but not below 0.
        /// LockScroll turns this off.
        /// </summary>
        private void ScrollIntoView()
        {
            if (_TabStyle.LockScroll)
                return;

            foreach (BoundingBox bb in _BoundingBoxes)
            {
                if (bb.Tag == SelectedTab)
                {
                    Rectangle bounds = bb.Bounds;

                    if (bounds.Right > this.Width - 30)
                    {
                        int delta = bounds.Right - (this.Width - 30);
                        _TabOffset += delta + 30;
                        this.Invalidate();
                        return;
                    }

                    if (bounds.Left < 0)
                    {
                        _TabOffset = _TabOffset + bounds.Left - 30;
                        if (_TabOffset < 0)
                        {
                            _TabOffset = 0;
                        }
                        this.Invalidate();
                        return;
                    }
                    return;
                }
            }
        }
        #endregion

        // PROPERTIES
        #region Properties
        public System.Windows.Forms.ImageList ImageList
        {
            get { return _ImageList; }
            set { _ImageList = value; }
        }

        public ColorTabPosition ColorTabPosition
        {
            get { return _TabPosition; }
            // Switching sides re-places the page and repaints everything, since strip and body
            // swap places.
            set { _TabPosition = value; ShowTabs(); this.Invalidate(); }
        }

        public ColorTabPageCollection ColorTabPages
        {
            get { return _ColorTabPages; }
        }

        public ColorTabPage SelectedTab
        {
            get
            {
                // An index of -1 or out of range throws inside the indexer, and a child that is
                // not a page fails the cast; both return null.
                try { return (ColorTabPage)this.Controls[_SelectedIndex]; }
                catch { return null; }
            }
            set { SelectTab(value); }
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                // Setting the current value does nothing and raises no event. Values are not
                // range-checked; the order is re-place pages, raise the event, repaint the strip,
                // then scroll the tab into view.
                if (_SelectedIndex == value) return;
                _SelectedIndex = value;
                ShowTabs();
                OnSelectedTabChanged(EventArgs.Empty);
                InvalidateTabs();
                ScrollIntoView();
            }
        }

        public ColorTabStyle ColorTabStyle
        {
            get { return _TabStyle; }
            set
            {
                // Handlers move from the old style to the new one so only the current style
                // triggers repaints; the new value must not be null.
                _TabStyle.ColorTabStyleChanged -= new System.EventHandler(ColorTabStyleChanged);
                _TabStyle.ColorTabAreaStyleChanged -= new System.EventHandler(ColorTabAreaStyleChanged);
                _TabStyle = value;
                _TabStyle.ColorTabStyleChanged += new System.EventHandler(ColorTabStyleChanged);
                _TabStyle.ColorTabAreaStyleChanged += new System.EventHandler(ColorTabAreaStyleChanged);
                InvalidateTabs();
            }
        }

        public ColorTabSeparator ColorTabSeparator
        {
            get { return _ColorTabSeparator; }
            // The new separator gets this control as parent at the next paint.
            set { _ColorTabSeparator = value; InvalidateTabs(); }
        }

        public ColorTabSelector ColorTabSelector
        {
            get { return _ColorTabSelector; }
            set
            {
                // Handlers move from the old selector to the new one so only the current list
                // reports clicks, focus loss and changes.
                _ColorTabSelector.Click -= new System.EventHandler(TabSelectorList_Click);
                _ColorTabSelector.LostFocus -= new System.EventHandler(TabSelectorList_LostFocus);
                _ColorTabSelector.Changed -= new System.EventHandler(TabSelector_Changed);
                _ColorTabSelector = value;
                _ColorTabSelector.Click += new System.EventHandler(TabSelectorList_Click);
                _ColorTabSelector.LostFocus += new System.EventHandler(TabSelectorList_LostFocus);
                _ColorTabSelector.Changed += new System.EventHandler(TabSelector_Changed);
                InvalidateTabs();
            }
        }
        #endregion
    }
    #region BoundingBox
    /// <summary>
    /// Pairs a rectangle with a tag, which OnPaint sets to a ColorTabPage or to a selector button
    /// name.
    /// </summary>
    internal class BoundingBox : System.Collections.CollectionBase
    {
        #region Member variables
        private object _Tag;
        private Rectangle _Bounds;
        #endregion

        #region Constructors
        internal BoundingBox() { }
        internal BoundingBox(object tag, Rectangle bounds)
        {
            _Tag = tag;
            _Bounds = bounds;
        }
        internal BoundingBox(object tag, int x, int y, int width, int height)
        {
            _Tag = tag;
            _Bounds = new Rectangle(x, y, width, height);
        }
        #endregion

        #region Properties
        internal virtual object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        internal virtual Rectangle Bounds
        {
            get { return _Bounds; }
            set { _Bounds = value; }
        }
        #endregion
    }
    #endregion 

    #region GradientRenderer
    internal static class Gradient
    {
        /// <summary>
        /// Direction 0 draws top-to-bottom bands; any other value draws left-to-right bands.
        /// </summary>
        internal static void FillRectangle(Graphics g, Rectangle rect, Color start, Color end, int direction)
        {
            if (direction == 0) DrawVertical(g, rect, start, end);
            else DrawHorizontal(g, rect, start, end);
        }
        private static void DrawVertical(Graphics g, Rectangle rect,
            Color start, Color end)
        {
            int _height = rect.Height;

            // The step is the size divided by itself, so any nonzero height gives one-pixel bands,
            // e.g. 20 rows for height 20. Each channel moves by (end - start) / height per row:
            // red 200 to 100 over 20 rows steps by -5, so the last row has 105.
            int _steps = rect.Height / _height;

            float currentR = start.R;
            float dR = ((float)end.R - (float)start.R) / _height;
            float currentG = start.G;
            float dG = ((float)end.G - (float)start.G) / _height;
            float currentB = start.B;
            float dB = ((float)end.B - (float)start.B) / _height;

            for (int w = 0; w < rect.Height; w += _steps)
            {
                using (SolidBrush b = new SolidBrush(Color.FromArgb((int)currentR, (int)currentG, (int)currentB)))
                    g.FillRectangle(b, _steps + rect.Left, w + rect.Top, rect.Width, _steps);
                // A channel changes only while it has not reached its end value, so rounding in
                // the float sum cannot carry it past the end color.
                if ((dR > 0 && currentR < end.R) || (dR < 0 && currentR > end.R)) currentR += dR;
                if ((dG > 0 && currentG < end.G) || (dG < 0 && currentG > end.G)) currentG += dG;
                if ((dB > 0 && currentB < end.B) || (dB < 0 && currentB > end.B)) currentB += dB;
            }
        }
        private static void DrawHorizontal(Graphics g, Rectangle rect, Color start, Color end)
        {
            int _width = rect.Width;

            // Same scheme on columns: a width of 20 gives 20 one-pixel columns, each channel
            // moving by (end - start) / 20 per column until it reaches its end value.
            int _steps = rect.Width / _width;

            float currentR = start.R;
            float dR = ((float)end.R - (float)start.R) / _width;
            float currentG = start.G;
            float dG = ((float)end.G - (float)start.G) / _width;
            float currentB = start.B;
            float dB = ((float)end.B - (float)start.B) / _width;

            for (int w = 0; w < rect.Width; w += _steps)
            {
                using (SolidBrush b = new SolidBrush(Color.FromArgb((int)currentR, (int)currentG, (int)currentB)))
                    g.FillRectangle(b, w + rect.Left, rect.Top, _steps, rect.Height);
                if ((dR > 0 && currentR < end.R) || (dR < 0 && currentR > end.R)) currentR += dR;
                if ((dG > 0 && currentG < end.G) || (dG < 0 && currentG > end.G)) currentG += dG;
                if ((dB > 0 && currentB < end.B) || (dB < 0 && currentB > end.B)) currentB += dB;
            }
        }
        
    }
    #endregion

    #region combobox selector
    /// <summary>
    /// Describes one column of the drop-down list: caption, header bounds and the table column to
    /// display. Rows are painted on the list's normal or selected back color, with the text inset 2
    /// pixels horizontally and 1 vertically.
    /// </summary>
    internal class ColorTabSelectorItem
    {
        #region Member variables

        private Rectangle bounds;

        private string headerText;

        private string dataMember;

        #endregion

        #region Constructors

        internal ColorTabSelectorItem() { }

        internal ColorTabSelectorItem(string headerText, Rectangle bounds, string dataMember)
        {
            this.HeaderText = headerText;
            this.Bounds = bounds;
            this.DataMember = dataMember;
        }

        #endregion

        #region Properties

        internal virtual Rectangle Bounds
        {
            get { return this.bounds; }
            set { this.bounds = value; }
        }

        internal virtual string HeaderText
        {
            get { return this.headerText; }
            set { this.headerText = value; }
        }

        internal virtual string DataMember
        {
            get { return this.dataMember; }
            set { this.dataMember = value; }
        }

        #endregion

        internal virtual void OnPaint(ColorTabSelector list, DataRow row, PaintEventArgs e, Rectangle bounds)
        {
            e.Graphics.FillRectangle(new SolidBrush(list.BackColor), bounds);
            bounds.Inflate(-2, -1);
            // Normal rows use black text; selected rows use the list's ForeColorSelected.
            e.Graphics.DrawString(row[dataMember].ToString(), list.Font, new SolidBrush(Color.Black), bounds);
        }

        internal virtual void OnPaintSelected(ColorTabSelector list, DataRow row, PaintEventArgs e, Rectangle bounds)
        {
            e.Graphics.FillRectangle(new SolidBrush(list.BackColorSelected), bounds);
            bounds.Inflate(-2, -1);
            e.Graphics.DrawString(row[dataMember].ToString(), list.Font, new SolidBrush(list.ForeColorSelected), bounds);
        }
    }
    #endregion
}
