/*
 * Tools controller that supplies actions and reacts to shortcuts, set up through Init with the
 * browser controls registry, and disposable.
 */
using NORSALIO.Browser;
using NORSALIO.Common.GUI.Actions;
using System;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public interface IToolsController :
		IActionsContainer, IShortcutListener, IDisposable
	{
		void Init(IBrowserControlsRegistry controls);
	}
}
