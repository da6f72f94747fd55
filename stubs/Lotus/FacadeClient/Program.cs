// Stand-in for the Lotus Notes mail add-in (the COM client of NORSALIO.ComFacade): it creates the
// facade's factory by its ProgId, as the Notes add-in does, and calls each job of the factory
// through the COM interfaces, with the input typed on its console.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using NORSALIO.ComFacade;

namespace Lotus.FacadeClient {
	public class Program {
		public const string FACTORY_PROGID = "NORSALIO.ComFacade.ComFacadeFactory";
		public const string CONFIG_UPDATER_PROGID = "NORSALIO.ComFacade.ConfigFileUpdater";

		[STAThread]
		public static int Main(string[] args) {
			IComFacadeFactory factory = CreateFactory(FACTORY_PROGID);
			// This thread pumps messages, as the Notes client does, so the distribution events the
			// facade hands to its GUI thread reach the listener while the console waits for input.
			Control gui = new Control();
			gui.CreateControl();
			Thread console = new Thread(delegate() {
				new Client(factory, Console.In, Console.Out).Run(call => gui.Invoke(call));
				gui.BeginInvoke(new MethodInvoker(Application.ExitThread));
			});
			console.IsBackground = true;
			console.Start();
			try {
				Application.Run();
			} finally {
				factory.Shutdown();
			}
			return 0;
		}

		public static IComFacadeFactory CreateFactory(string progId) {
			return Create<IComFacadeFactory>(progId);
		}

		/// <summary>
		/// Resolves the ProgId to the class the facade's assembly declares for it (what regasm
		/// registers; Mono has no COM activation) and creates it as the COM runtime would.
		/// </summary>
		public static T Create<T>(string progId) {
			foreach (Type t in typeof(IComFacadeFactory).Assembly.GetTypes()) {
				ProgIdAttribute attr = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
				if (attr != null && attr.Value == progId) {
					return (T)Activator.CreateInstance(t);
				}
			}
			throw new COMException("Class not registered: " + progId);
		}
	}
}
