/*
 * Contract for one page of the options dialog: it fills its controls from a read-only model,
 * writes them back to a writable model, reports validation errors through a callback, and raises a
 * no-argument OptionsChange event.
 */
using System.Windows.Forms;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Config.GUI
{
	public interface IOptionsPage
	{
		TabPage Page { get; }

		void LoadFromModel(ITMConfigurationModel model);

		void SaveToModel(ITMWritableConfigurationModel model);

		/// <summary>
		/// The callback receives this page and an error message string.
		/// </summary>
		void ValidateOptions(BinaryAction<IOptionsPage, string> optionsErrorHandler);

		void OnBeforeShow();

		event NoArgsAction OptionsChange;
	}
}
