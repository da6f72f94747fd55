using NORSALIO.Common;

namespace NORSALIO.ComFacade.Config {
	/// <summary>
	/// Read-only view of the settings a COM client needs.
	/// </summary>
	public class ConfigurationRepository : IConfigurationRepository {
		private readonly IComFacadeConfigurationModel config;

		public ConfigurationRepository(IComFacadeConfigurationModel config) {
			this.config = config;
		}

		public int DefaultExpirationInterval {
			get { return config.DefaultExpirationInterval; }
		}

		public string ProductVersion {
			get { return Product.Version; }
		}
	}
}
