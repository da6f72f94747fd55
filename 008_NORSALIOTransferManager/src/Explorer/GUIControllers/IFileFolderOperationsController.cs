/*
 * Explorer controller for file and folder operations that supplies actions, reacts to shortcuts,
 * fills the browser context menu and is disposable; Init hands it the browser controls registry.
 */
using System;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Browser;
using NORSALIO.Browser.Operations;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public interface IFileFolderOperationsController :
		IActionsContainer, IShortcutListener, IBrowserContextMenuFiller, IDisposable
	{
		void Init(IBrowserControlsRegistry controls);
	}
}
