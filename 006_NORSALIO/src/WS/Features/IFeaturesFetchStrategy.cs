namespace NORSALIO.WS.Features
{
	/// <summary>
	/// Interface that defines what directions the strategy implementations
	/// that actually fetch features should obey.
	/// 
	/// These strategies should be placed as a decorator in front of the
	/// strategy executor base class.
	/// </summary>
	public interface IFeaturesFetchStrategy
	{
		/// <summary>
		/// Get the server's key data
		/// </summary>
		ServerFeatures FetchServerData(IServerKey server);

		/// <summary>
		/// Set this property to tell the fetch strategy to eat exceptions.
		/// This should only be done when attempting to fork cache refreshes.
		/// The cache can just try to get new feature data from the server
		/// the next time it is queried.
		/// </summary>
		bool EatExceptions { set; }

		/// <summary>
		/// Setting this to true sends us to the login dialog
		/// </summary>
		bool ShowLoginDialog { set; }
	}
}
