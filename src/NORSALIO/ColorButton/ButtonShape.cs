/*
 * Two button outlines: Rectangle as value 0 and Ellipse as 1.
 */
namespace NORSALIO.ColorButton
{
	public enum ButtonShape
	{
		Rectangle	= 0,
		Ellipse		= 1
	}
}
