/*
 * Three separator styles: StyleFlat, Style3D and StyleGradient, numbered 0 to 2.
 */
namespace NORSALIO.ColorTab
{
	public enum ColorTabSeparatorStyle
	{
		StyleFlat		= 0,
		Style3D			= 1,
		StyleGradient	= 2
	} 
}
