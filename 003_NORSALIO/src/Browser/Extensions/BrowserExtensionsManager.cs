/*
 * Keeps a list of browser extensions, gives each one the shared facade and controls registry, and
 * keeps their Enabled flags in step with the login state that the controller reports. Keyboard
 * shortcuts are passed to the actions of every registered extension, and Dispose disposes of the
 * extensions and then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Browser.Controller;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Extensions
{
	public class BrowserExtensionsManager : IShortcutListener, IDisposable
	{
		private IBrowserFacade							facade;
		private IBrowserControlsRegistry				controls;
		private List<IBrowserExtension>					extensions = new List<IBrowserExtension>();

		public BrowserExtensionsManager(IBrowserFacade facade, IBrowserControlsRegistry controls)
		{
			this.facade = facade;
			this.controls = controls;

			facade.Controller.StateChanged += OnBrowserStateChanged;
		}

		void OnBrowserStateChanged(BrowserState state)
		{
			bool enable = state == BrowserState.LOGGED_IN;
			extensions.ForEach(delegate(IBrowserExtension extension) { extension.Enabled = enable; });
		}

		public void RegisterExtension(IBrowserExtension extension)
		{
			extensions.Add(extension);
			extension.Init(facade, controls);
			// An extension may be registered after the last StateChanged event, so its starting
			// state is read from the controller here instead of waiting for the next change.
			extension.Enabled = !facade.Controller.IsLoggedOut;
		}

		public void AcceptShortcut(KeyEventArgs args)
		{
			extensions.ForEach(Bind.Second<IBrowserExtension, KeyEventArgs>(AcceptShortcut, args));
		}

		static void AcceptShortcut(IBrowserExtension extension, KeyEventArgs shortcut)
		{
			extension.Actions.AcceptShortcut(shortcut);
		}

		#region IDisposable Members

		public void Dispose()
		{
			extensions.ForEach(delegate(IBrowserExtension extension) { extension.Dispose(); });
			extensions.Clear();
		}

		#endregion
	}
}
