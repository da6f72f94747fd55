/*
 * Read-only access to the default expiration interval and product version.
 */
namespace NORSALIO.ComFacade.Config {
	public interface IConfigurationRepository {
		int DefaultExpirationInterval { get; }
		string ProductVersion { get; }
	}

}
