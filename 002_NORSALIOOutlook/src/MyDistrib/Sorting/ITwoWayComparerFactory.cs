namespace NORSALIO.Outlook.MyDistrib.Sorting
{
	/// <summary>
	/// Represents classes that allow to obtain distribution list column comparer according 
	/// to passed column index.
	/// </summary>
	public interface ITwoWayComparerFactory
	{
		/// <summary>
		/// Creates comparer according to the column index.
		/// </summary>
		/// <param name="columnIdx">Zero based column index.</param>
		NORSALIO.Common.GUI.Sorting.ITwoWayComparer CreateComparer(int columnIdx);
	}
}
