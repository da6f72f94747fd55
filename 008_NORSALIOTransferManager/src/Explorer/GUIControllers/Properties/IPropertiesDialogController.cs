/*
 * Properties dialog contract in two layers: callers only show the dialog, while the Init layer
 * adds disposal, a Closed event that passes the dialog itself, and the key of the entry shown.
 */
using System;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	public interface IPropertiesDialogController
	{
		void ShowProperties();
	}

	public interface IPropertiesDialogControllerInit : IPropertiesDialogController, IDisposable
	{
		event Action<IPropertiesDialogControllerInit> Closed;

		IModelEntryKey ContentKey { get; }
	}
}
