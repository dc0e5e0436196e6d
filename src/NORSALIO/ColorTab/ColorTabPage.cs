/*
 * A panel that serves as one tab's page, carrying its caption and image index; its tab position is
 * simply where it sits among its parent's controls.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.ColorTab {
	public class ColorTabPage : System.Windows.Forms.Panel {
		private string _TabText = "";
		private int _ImageIndex = -1;

		public ColorTabPage() { }

		#region /// Public Properties ///
		public string TabText
		{
			get
			{
				return _TabText;
			}
			set
			{
				_TabText = value;
			}
		}

		public int ImageIndex
		{
			get
			{
				return _ImageIndex;
			}
			set
			{
				_ImageIndex = value;
			}
		}
		#endregion

		/// <summary>
		/// Returns -1 until the page is added to a parent.
		/// </summary>
		public int Index {
			get {
				if(Parent != null) {
					return Parent.Controls.IndexOf(this);
				} else {
					return -1;
				}
			}
		}

		public bool IsSelected {
			get {
				if(Parent != null) {
					// Casts the parent to ColorTab, so this only works when a ColorTab holds the
					// page.
					return ((ColorTab)Parent).SelectedIndex == Index;
				}
				return false;
			}
		}
	}
}
