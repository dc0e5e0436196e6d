/*
 * Tests of the ColorTab control on ExampleForm; xUnit makes a new instance for each test, so every
 * test gets a freshly shown form. Box reads the control's private painted bounding boxes by
 * reflection and finds one by its Tag, which is a page or a selector button's name. Click passes
 * that box's centre to HandleClick and repaints, so the boxes are current for the next lookup. The
 * remaining tests check the drop-down list, the scroll step, drawing and layout.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ColorTabExample;
using NORSALIO.ColorTab;
using Xunit;

public class ColorTabTests : Guarded
{
	readonly ExampleForm form = new ExampleForm();

	public ColorTabTests()
	{
		form.Show();
		Application.DoEvents();
	}

	/// <summary>The centre of the box last painted for a page, or for a selector button by name.</summary>
	static Point Box(ColorTab tabs, object tag)
	{
		foreach (object box in Ui.Get<IEnumerable>(tabs, "_BoundingBoxes"))
		{
			Type t = box.GetType();
			if (Equals(t.GetProperty("Tag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box), tag))
			{
				Rectangle r = (Rectangle)t.GetProperty("Bounds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
				return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			}
		}
		// The message gives the tag and the number of boxes painted, to show what was found.
		throw new Exception("no box for " + tag + " in " + Ui.Get<IEnumerable>(tabs, "_BoundingBoxes").Cast<object>().Count());
	}

	static void Click(ColorTab tabs, object tag)
	{
		Point p = Box(tabs, tag);
		tabs.HandleClick(p.X, p.Y);
		tabs.Refresh();
	}

	[Fact]
	public void AClickOnATabSelectsItsPage()
	{
		ColorTab tabs = form.listTabs;
		int changed = 0;
		tabs.SelectedTabChanged += delegate { changed++; };
		// SelectedTabChanged fires exactly once for one selection change.
		Click(tabs, tabs.ColorTabPages[2]);
		Assert.Equal(2, tabs.SelectedIndex);
		Assert.Same(tabs.ColorTabPages[2], tabs.SelectedTab);
		Assert.Equal(1, changed);
	}

	[Fact]
	public void TheDropDownListChoosesAPage()
	{
		ColorTab tabs = form.listTabs;
		ColorTabSelector list = tabs.ColorTabSelector;
		Click(tabs, "TabSelectorList");
		Assert.True(list.Visible);
		// The list opens on the form itself, not inside the control.
		Assert.Same(form, list.Parent);
		list.Refresh();
		int rowHeight = Ui.Get<int>(list, "_RowHeight");
		// A press at the middle of row 5, at y = rowHeight * 5 + rowHeight / 2, followed by a
		// click, picks page 4 and hides the list.
		Ui.Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, rowHeight * 5 + rowHeight / 2, 0));
		Ui.Call(list, "OnClick", EventArgs.Empty);
		Assert.Equal(4, tabs.SelectedIndex);
		Assert.False(list.Visible);
	}

	[Fact]
	public void TheScrollButtonsMoveTheTabsLeftAndBack()
	{
		ColorTab tabs = form.scrollTabs;
		// Each scroll moves the tabs by 30 pixels: left shifts the first tab's centre 30 to the
		// left, right brings it back, and another right at the start changes nothing.
		int first = Box(tabs, tabs.ColorTabPages[0]).X;
		Click(tabs, "TabSelectorScrollLeft");
		Assert.Equal(first - 30, Box(tabs, tabs.ColorTabPages[0]).X);
		Click(tabs, "TabSelectorScrollRight");
		Assert.Equal(first, Box(tabs, tabs.ColorTabPages[0]).X);
		Click(tabs, "TabSelectorScrollRight");
		Assert.Equal(first, Box(tabs, tabs.ColorTabPages[0]).X);
	}

	[Fact]
	public void AListThatFitsStartsAtItsFirstRow()
	{
		ColorTabSelector list = form.listTabs.ColorTabSelector;
		list.Height = 60;
		System.Data.DataTable rows = new System.Data.DataTable();
		rows.Columns.Add("TabName", typeof(string));
		for (int i = 0; i < 10; i++) rows.Rows.Add("page " + i);
		Ui.Call(list, "set_DataSource", rows);
		// The list is given 10 rows with the top at row 5, then a one-row copy, after which the
		// top row must be 0.
		Ui.Call(list, "set_TopRowIndex", 5);
		rows = rows.Copy();
		while (rows.Rows.Count > 1) rows.Rows.RemoveAt(1);
		Ui.Call(list, "set_DataSource", rows);
		Assert.Equal(0, Ui.Call(list, "get_TopRowIndex"));
	}

	[Fact]
	public void ShapesAreDrawnInsideTheirRectangle()
	{
		Type shapes = typeof(ColorTab).Assembly.GetType("NORSALIO.ColorTab.DrawShape");
		foreach (string shape in new[] { "Diamond", "Square", "Circle" })
		{
			Bitmap bmp = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(bmp))
				shapes.GetMethod(shape, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
					.Invoke(null, new object[] { g, new Rectangle(20, 20, 10, 10), Color.Red, false, Color.Black });
			Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(25, 25).ToArgb());
			Assert.Equal(0, bmp.GetPixel(5, 5).A);
		}
	}

	[Fact]
	public void WithNoPageThereIsNoSelectedTab()
	{
		ColorTab tabs = new ColorTab();
		Assert.Equal(-1, tabs.SelectedIndex);
		Assert.Null(tabs.SelectedTab);
		// With no pages, setting index 0 still gives no selected tab.
		tabs.SelectedIndex = 0;
		Assert.Null(tabs.SelectedTab);
	}

	[Fact]
	public void OnlyTheSelectedPageIsLaidOut()
	{
		ColorTab tabs = form.listTabs;
		tabs.SelectedIndex = 3;
		var widths = tabs.ColorTabPages.Cast<ColorTabPage>().Select(p => p.Width).ToArray();
		// Only the selected page gets a width, the control's width less 4; every other page stays
		// 0 wide.
		Assert.Equal(tabs.Width - 4, widths[3]);
		Assert.All(widths.Where((w, i) => i != 3), w => Assert.Equal(0, w));
	}
}

public class ColorButtonTests : Guarded
{
	[Fact]
	public void AGradientButtonPaintsWhenItHasNoHeight()
	{
		Form f = new Form();
		NORSALIO.ColorButton.ColorButton b = new NORSALIO.ColorButton.ColorButton { DrawGradient = true };
		f.Controls.Add(b);
		f.Show();
		// The height is set to zero after showing, and the test passes if OnPaint returns without
		// throwing.
		b.Height = 0;
		using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
			Ui.Call(b, "OnPaint", new PaintEventArgs(g, Rectangle.Empty));
		f.Dispose();
	}
}
