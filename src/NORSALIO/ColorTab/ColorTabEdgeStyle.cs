namespace NORSALIO.ColorTab
{
	/// <summary>
	/// Summary description for ColorTabEdgeStyle.
	/// </summary>
	public enum ColorTabEdgeStyle
	{
		/// <summary>
		/// Edge corners: plain, or rounded with RoundEdge.
		/// </summary>
		Square,
		Round
	}  
}
