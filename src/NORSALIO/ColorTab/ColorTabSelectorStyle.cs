/*
 * Values for ColorTabSelector.Style: DropDownList (0), which is the default there, and Scrollable
 * (1).
 */
namespace NORSALIO.ColorTab
{
	public enum ColorTabSelectorStyle
	{
		DropDownList	= 0,
		Scrollable		= 1
	}
}
