/*
 * Converts sizes designed for 96 DPI to device pixels, rounding down; for example, 14 at 144 DPI
 * becomes 21.
 */
using System.Drawing;

namespace NORSALIO.ColorTab {
	internal static class ManualScale {
		internal static int Height(Graphics g, int height) {
			return (int)(((height * g.DpiY) / 96.0f));
		}

		internal static int Width(Graphics g, int width) {
			return (int)(((width * g.DpiX) / 96.0f));
		}
	}
}
