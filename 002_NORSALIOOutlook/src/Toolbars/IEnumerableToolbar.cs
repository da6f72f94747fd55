namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents toolbar whose items can be enumerated.
	/// </summary>
	public interface IEnumerableToolbar
	{
		/// <summary>
		/// Returns IEnumerator
		/// </summary>
		IToolbarEnumerator GetEnumerator();
	}
}
