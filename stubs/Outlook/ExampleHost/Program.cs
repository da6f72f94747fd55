// Stand-in for the Outlook host: starts the Application stand-in with a small mailbox, loads the
// add-in registered as THRU.OutlookAddIn as Outlook does, and shows the explorer window.
// Arguments: [--version 11|12] [--user address] [--log] [--debug-params list] (Outlook 2007 and
// user@example.com by default; --log writes the add-in's log to the console; --debug-params sets
// the add-in's debug switches, see AddinHost.DebugParams). A start while a host runs hands over to
// the running one and ends, as Outlook is single-instance.
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			string version = "12.0.0.6423", user = "user@example.com", debugParams = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--version" && i + 1 < args.Length) version = args[++i] + ".0.0.6423";
				else if (args[i] == "--user" && i + 1 < args.Length) user = args[++i];
				else if (args[i] == "--log") log4net.Config.BasicConfigurator.Configure();
				else if (args[i] == "--debug-params" && i + 1 < args.Length) debugParams = args[++i];
			}
			if (AddinHost.HandOverToRunning()) return 0;
			System.Windows.Forms.Application.EnableVisualStyles();
			var app = NewApplication(version, user);
			var host = new AddinHost(app);
			if (debugParams != null) host.DebugParams = debugParams;
			try
			{
				host.Start();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString(), "The add-in did not start");
				if (app.ActiveExplorer() == null) app.OpenExplorer(null, false);
			}
			var window = new ExplorerWindow(host, (ExplorerClass)app.ActiveExplorer());
			host.HandedOver += delegate { window.BeginInvoke(new System.Action(() => { window.WindowState = FormWindowState.Normal; window.Activate(); })); };
			System.Windows.Forms.Application.Run(window);
			return 0;
		}

		/// <summary>The application with an address book of a few people and a list.</summary>
		public static ApplicationClass NewApplication(string version, string user)
		{
			var app = new ApplicationClass(version, user);
			var alice = new AddressEntryClass("Alice Adams", "alice@example.com", "SMTP", OlDisplayType.olUser);
			var bob = new AddressEntryClass("Bob Brown", "bob@example.com", "SMTP", OlDisplayType.olUser);
			app.AddressBook.Entries.Add(alice);
			app.AddressBook.Entries.Add(bob);
			app.AddressBook.Entries.Add(new AddressEntryClass("Team", "team@example.com", "SMTP", OlDisplayType.olDistList, alice, bob));
			return app;
		}
	}
}
