namespace SQLDBCompareCmd
{
	/// <summary>
	/// Summary description for LineStatus.
	/// </summary>
	public class LineStatus
	{
		/// <summary>
		/// Values index the row class array in CreateDetailReportContent, so they must stay 0 to 3
		/// in this order.
		/// </summary>
		public static int NORMAL = 0;
		public static int CHANGED = 1;
		public static int ADDED = 2;
		public static int DELETED = 3; 


	}

	/// <summary>
	/// Summary description for CompareResults.
	/// </summary>
	public class CompareResults
	{
		public int nAdded = 0;
		public int nChanged = 0;
		public int nRemoved = 0;

	}
}
