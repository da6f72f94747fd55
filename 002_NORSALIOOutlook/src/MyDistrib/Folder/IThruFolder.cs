using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Represents classes that allow to obtain and validate THRU distributions folder.
	/// </summary>
	public interface IThruFolder
	{
		/// <summary>
		/// Returns folder taht hold THRU distribution.
		/// </summary>
		MAPIFolder Folder { get; }
		
		/// <summary>
		/// Validates THRU folder and creates new one if required.
		/// </summary>
		void Validate();
	}
}
