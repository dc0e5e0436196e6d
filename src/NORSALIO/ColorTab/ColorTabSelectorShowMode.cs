/*
 * Values for ColorTabSelector.ShowTabSelector: Always, Automatic and Never, numbered 0 to 2.
 */
namespace NORSALIO.ColorTab
{
	public enum ColorTabSelectorShowMode
	{
		Always		= 0,
		Automatic	= 1,
		Never		= 2
	}
}
