using System;
using System.Runtime.InteropServices;

using NORSALIO.Common;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// The class a COM client (the Lotus Notes mail add-in) creates to have the settings reloaded
	/// from THRU.config in the installation folder, as the other programs do when they start.
	/// </summary>
	[ComVisible(true)]
	[Guid("963B13D5-C290-4405-AEFC-3A7FF4880E30")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("NORSALIO.ComFacade.ConfigFileUpdater")]
	public class ConfigFileUpdater : IConfigFileUpdater {
		public void UpdateConfigFromFile() {
			new NORSALIO.Config.ConfigFileUpdater(new RegistryAppConfigStorage()).UpdateConfigFromFile();
		}
	}
}
