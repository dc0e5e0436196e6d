using System;
using System.Windows.Forms;

namespace ClipBoard
{
	/// <summary>
	/// The Edit menu's commands, on the text box that has the focus and on the clipboard. With no
	/// text box focused they do nothing.
	/// </summary>
	public class EditMenuHelper
	{
		public static void Undo()
		{
			TextBoxBase t = FocusedTextBox();
			if (t != null) t.Undo();
		}

		public static void Cut()
		{
			TextBoxBase t = FocusedTextBox();
			if (t != null) t.Cut();
		}

		public static void Copy()
		{
			TextBoxBase t = FocusedTextBox();
			if (t != null) t.Copy();
		}

		public static void Paste()
		{
			TextBoxBase t = FocusedTextBox();
			if (t != null) t.Paste();
		}

		/// <summary>
		/// Removes the selected text.
		/// </summary>
		public static void Clear()
		{
			TextBoxBase t = FocusedTextBox();
			if (t != null) t.SelectedText = "";
		}

		public static bool CanUndo()
		{
			TextBoxBase t = FocusedTextBox();
			return t != null && t.CanUndo;
		}

		public static bool ClipboardHasText()
		{
			return Clipboard.ContainsText();
		}

		private static TextBoxBase FocusedTextBox()
		{
			foreach (Form f in Application.OpenForms)
			{
				TextBoxBase t = FocusedTextBox(f);
				if (t != null) return t;
			}
			return null;
		}

		private static TextBoxBase FocusedTextBox(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c.Focused && c is TextBoxBase) return (TextBoxBase)c;
				TextBoxBase t = FocusedTextBox(c);
				if (t != null) return t;
			}
			return null;
		}
	}
}
