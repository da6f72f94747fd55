using System.Windows.Forms;


namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// Represents dialog asking for new folder name in 
	/// the event of transitional folder invalidation.
	/// </summary>
	public interface IFolderExistsDialog
	{
		/// <summary>
		/// Returns dialog provided folder name.
		/// </summary>
		string ProvidedFolderName { get; }
		
		/// <summary>
		/// Shows dialog to the user.
		/// </summary>
		DialogResult ShowDialog();
		
		/// <summary>
		/// Sets dialog error message.
		/// </summary>  
		string ErrorMsg { set; }
		
		/// <summary>
		/// Sets conversion function that allows one to validate provided folder name.
		/// </summary>
		System.Converter<string, bool> FolderNameValidator { get; set; }
	}
}
