using NORSALIO.Config;

namespace NORSALIO.ComFacade.Config {
	/// <summary>
	/// Configuration, that is specific to the COM Facade.
	/// </summary>
	
	public interface IComFacadeConfigurationModel : IWritableConfigurationModel {
		/// <summary>
		/// Expiration period used when no explicit date is given.
		/// </summary>
		int DefaultExpirationInterval { get; }
	}
}
