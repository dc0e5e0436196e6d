// Stand-in for the device's soft keyboard (Microsoft.WindowsCE.Forms.InputPanel), which only
// exists on Windows Mobile. Nothing is shown: it keeps the Enabled state, raises EnabledChanged
// when that state changes, and reports the area the keyboard covers on the device's screen.
using System;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : System.ComponentModel.Component
	{
		private bool _Enabled;

		public event EventHandler EnabledChanged;

		/// <summary>
		/// The keyboard's area: the full width of the 240 x 320 screen, 80 pixels high, at its foot.
		/// </summary>
		public Rectangle Bounds
		{
			get { return new Rectangle(0, 240, 240, 80); }
		}

		public bool Enabled
		{
			get { return _Enabled; }
			set
			{
				if (_Enabled == value)
					return;
				_Enabled = value;
				if (EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}
	}
}
