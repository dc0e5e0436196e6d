using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.ColorTab;

namespace ColorTabExample
{
	/// <summary>
	/// A device-sized form with two ColorTabs whose tabs overflow: at the top one with a drop-down
	/// list of its pages, round edges and a gradient; at the bottom one with scroll buttons,
	/// square edges and separators.
	/// </summary>
	public class ExampleForm : Form
	{
		public ColorTab listTabs = new ColorTab();
		public ColorTab scrollTabs = new ColorTab();

		public ExampleForm()
		{
			Text = "ColorTab";
			ClientSize = new Size(240, 268);
			Fill(listTabs, new Rectangle(0, 0, 240, 134), "Inbox", "Drafts", "Sent", "Outbox", "Archive", "Junk");
			listTabs.ColorTabStyle.EdgeStyle = ColorTabEdgeStyle.Round;
			listTabs.ColorTabStyle.ShowGradient = true;
			Fill(scrollTabs, new Rectangle(0, 134, 240, 134), "Monday", "Tuesday", "Wednesday", "Thursday", "Friday");
			scrollTabs.ColorTabPosition = ColorTabPosition.Bottom;
			scrollTabs.ColorTabSelector.Style = ColorTabSelectorStyle.Scrollable;
			scrollTabs.ColorTabSeparator.Style = ColorTabSeparatorStyle.Style3D;
		}

		private void Fill(ColorTab tabs, Rectangle bounds, params string[] names)
		{
			tabs.Bounds = bounds;
			foreach (string name in names)
			{
				ColorTabPage page = new ColorTabPage();
				page.TabText = name;
				Label label = new Label();
				label.Text = "This is the " + name + " page.";
				label.Location = new Point(8, 8);
				label.AutoSize = true;
				page.Controls.Add(label);
				tabs.ColorTabPages.Add(page);
			}
			tabs.SelectedIndex = 0;
			Controls.Add(tabs);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}
}
