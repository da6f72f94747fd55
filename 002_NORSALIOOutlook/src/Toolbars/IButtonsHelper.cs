namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Encapsulates all the dirty and nasty code required to initialize 
	/// Outlook buttons with required parameters.
	/// </summary>
	public interface IButtonsHelper
	{
		/// <summary>
		/// Initializes OL button.
		/// </summary>
		/// <param name="button">Button implementation wrapper to initialize</param>
		/// <param name="buttonType">Initialization type</param>
		void InitButton(IOLButton button, ThruButtonType buttonType);
	}
}
