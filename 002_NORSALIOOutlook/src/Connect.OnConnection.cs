using System;
using Extensibility;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;

namespace NORSALIO.Outlook
{
	/// <summary>
	/// The host's first call: the message sinks are set up before the add-in is built, and the
	/// application's Quit is watched so that a quit before OnStartupComplete marks the add-in
	/// failed instead of starting it.
	/// </summary>
	public partial class Connect
	{
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			Application app = (Application)application;
			ConfigureUserMessages(app);
			try
			{
				log.Debug("OnConnection");
				addin = new Addin(app, userMessage);
				appEvents = (ApplicationEvents_10_Event)app;
				appEvents.Quit += OnQuit;
			}
			catch (System.Exception e)
			{
				userMessage.ShowError("Error loading the " + Product.AddinName, e);
				log.Error("Error:", e);
			}
		}

		/// <summary>
		/// Errors are shown without bug reporting, as in OnDisconnection.
		/// </summary>
		private void OnQuit()
		{
			try
			{
				log.Debug("Quit");
				quitHappened = true;
				appEvents.Quit -= OnQuit;
				addin.Quit();
			}
			catch (System.Exception e)
			{
				userMessageWithoutReporting.ShowError(e);
			}
		}
	}
}
