/*
 * Returns a properties dialog for the selected entry; the registry itself is disposable.
 */
using System;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	public interface IPropertiesDialogRegistry : IDisposable
	{
		IPropertiesDialogController GetPropertiesDialog(IModelEntry selectedItem);
	}
}
