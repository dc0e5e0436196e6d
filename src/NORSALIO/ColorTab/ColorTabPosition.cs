/*
 * Two tab placements: Top as value 0 and Bottom as 1.
 */
namespace NORSALIO.ColorTab
{
	public enum ColorTabPosition 
	{
		Top		= 0,
		Bottom	= 1
	}
}
