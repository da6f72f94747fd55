using System.ComponentModel;
using NORSALIO.Config;

namespace NORSALIO.WS
{
	/// <summary>
	/// Contains the configuration model, the synchronization invoker and the client application id.
	/// </summary>
	public class ExternalDependencies: System.IDisposable
	{
		private int clientAppId;
		private ISynchronizeInvoke sync;
		private IConfigurationModel configurationModel;

		public IConfigurationModel ConfigurationModel
		{
			get { return configurationModel; }
			set { configurationModel = value; }
		}

		public ISynchronizeInvoke Sync
		{
			get { return sync; }
			set { sync = value; }
		}

		public int ClientAppId
		{
			get { return clientAppId; }
			set { clientAppId = value; }
		}

		/// <summary>
		/// Only the invoker reference is dropped; the configuration model and client application id
		/// stay set.
		/// </summary>
		public void Dispose()
		{
			sync = null;
		}
	}
}
