/*
 * Two orientations: Vertical as value 0 and Horizontal as 1.
 */
namespace NORSALIO.ColorButton
{
	public enum Direction
	{
		Vertical			= 0,
		Horizontal			= 1
	}
}
