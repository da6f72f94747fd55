namespace NORSALIO.WS.Features
{
	/// <summary>
	/// Defines the interface that the features module presents to clients.  Note that
	/// users of features should use the 
	/// <see cref="RenleRen.Features.FeaturesKeyManager">FeaturesKeyManager</see>
	/// class rather than coupling directly to this interface's implementation.  Doing this
	/// will allow features to be turned off in the system without clients
	/// constantly asking if features are turned off.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Should servers and users not implement features at some point, the expected
	/// behavior is that 
	/// <see cref="RenleRen.Features.FeaturesKeyManager">FeaturesKeyManager</see>
	/// will return a class which indicates that all queried features are available (e.g.
	/// <see cref="RenleRen.Features.NotFeaturesProvider">NotFeaturesProvider</see>).
	/// </para>
	/// </remarks>
	public interface IFeaturesProvider
	{
		/// <summary>
		/// Gets features from disk or from the Web as needed using the specified "global" login server.
		/// </summary>
		/// <param name="server">The server to connect to</param>
		/// <param name="checkCache">True to check the cache first</param>
		/// <returns>An instance of ServerFeatures</returns>
		/// <exception cref="Exceptions.NotLoggedInException">If not logged in when
		/// trying to fetch features from the Web</exception>
		ServerFeatures GetFeatures(IServerKey server, bool checkCache);

		/// <summary>
		/// Gets features from disk or from the Web as needed using the specified "global" login server.
		/// No message dialog is displayed if the process cannot obtain server features
		/// </summary>
		/// <param name="server">The server to connect to</param>
		/// <param name="checkCache">True to check the cache first</param>
		/// <returns>An instance of ServerFeatures</returns>
		/// <exception cref="Exceptions.NotLoggedInException">If not logged in when
		/// trying to fetch features from the Web</exception>
		ServerFeatures GetFeaturesSilently(IServerKey server, bool checkCache);
	}
}
