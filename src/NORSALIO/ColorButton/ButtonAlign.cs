/*
 * Four alignment values, User, Left, Center and Right, numbered 0 to 3.
 */
namespace NORSALIO.ColorButton
{
	public enum ButtonAlign
	{
		User			= 0,
		Left			= 1,
		Center			= 2,
		Right			= 3
	}
}
