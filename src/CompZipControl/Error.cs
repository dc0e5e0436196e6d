/*
 * Shows an exception in a modal warning box with an OK button, naming the calling method, the
 * exception message and its inner exception.
 */
using System;
using System.Windows.Forms;

namespace CompZipControl
{
	internal class Error
	{
		internal static void ShowError(System.Exception ex, string method, string other)
		{
			MessageBox.Show
				("Method: " + method + "\n" +
				"Exception: " + ex.Message + "\n" +
				"InnerException: " + ex.InnerException + "\n" +
				"Other: " + "\n" +
				"Please report this error to: " + "\n" +
				"bugs@support.example","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
		}
	}
}
