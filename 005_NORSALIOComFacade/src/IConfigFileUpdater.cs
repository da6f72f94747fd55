using System;
using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// COM interface for updating configuration.
	/// </summary>
	[Guid("00DD1724-4E88-3D73-A203-A9CDD3492694")]
	public interface IConfigFileUpdater {
		/// <summary>
		/// Reloads settings from the configuration file.
		/// </summary>
		void UpdateConfigFromFile();
	}
}
