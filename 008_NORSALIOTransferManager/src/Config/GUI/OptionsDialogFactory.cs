/*
 * Each call creates a new controller on the TMWritableConfigurationModel taken from the service
 * locator. It then adds the general, upload and download pages, each fetched from the locator by
 * its object name.
 */
using NORSALIO.Framework;

namespace NORSALIO.TransferManager.Config.GUI
{
	/// <summary>
	/// Makes a new options dialog with the general, upload and download pages of the context.
	/// </summary>
	public class OptionsDialogFactory : IOptionsDialogFactory
	{
		private readonly IServiceLocator locator;

		public OptionsDialogFactory(IServiceLocator locator)
		{
			this.locator = locator;
		}

		public IOptionsDialogController CreateOptionsDialog(bool centerOnScreen)
		{
			OptionsDialogController controller = new OptionsDialogController(
				locator.GetObject<ITMWritableConfigurationModel>("TMWritableConfigurationModel"), centerOnScreen);
			// The order of these calls sets the order of the tabs in the dialog.
			controller.AddOptionsPage(OptionsTab.GENERAL_TAB, locator.GetObject<IOptionsPage>("GeneralOptionsPage"));
			controller.AddOptionsPage(OptionsTab.UPLOAD_TAB, locator.GetObject<IOptionsPage>("UploadOptionsPage"));
			controller.AddOptionsPage(OptionsTab.DOWNLOAD_TAB, locator.GetObject<IOptionsPage>("DownloadOptionsPage"));
			return controller;
		}
	}
}
