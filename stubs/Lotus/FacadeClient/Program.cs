// Stand-in for the Lotus Notes mail add-in (the COM client of NORSALIO.ComFacade): it creates the
// facade's factory by its ProgId, as the Notes add-in does, and calls each job of the factory
// through the COM interfaces, with the input typed on its console.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using NORSALIO.ComFacade;

namespace Lotus.FacadeClient {
	public class Program {
		public const string FACTORY_PROGID = "NORSALIO.ComFacade.ComFacadeFactory";

		[STAThread]
		public static int Main(string[] args) {
			IComFacadeFactory factory = CreateFactory(FACTORY_PROGID);
			try {
				new Client(factory, Console.In, Console.Out).Run();
			} finally {
				factory.Shutdown();
			}
			return 0;
		}

		/// <summary>
		/// Resolves the ProgId as COM does: through the registry where the class is registered,
		/// else through the ProgId the facade's assembly declares (what regasm registers).
		/// </summary>
		public static IComFacadeFactory CreateFactory(string progId) {
			Type type = Type.GetTypeFromProgID(progId);
			if (type == null) {
				foreach (Type t in typeof(IComFacadeFactory).Assembly.GetTypes()) {
					ProgIdAttribute attr = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
					if (attr != null && attr.Value == progId) type = t;
				}
			}
			if (type == null) throw new COMException("Class not registered: " + progId);
			return (IComFacadeFactory)Activator.CreateInstance(type);
		}
	}
}
