using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS
{
	/// <summary>
	/// Calls a web-service method by name on a server, logging in first when needed.
	/// </summary>
	public interface IWSInvoker
	{
		object Invoke(IServerKey server, string methodName, bool addGuid, params object[] parameters);

		IWSExceptionConverter ExceptionsConverter { get; set; }

		NORSALIOSessionData GetSessionData(IServerKey server);
	}

	public interface IFTHWebServiceFactory
	{
		IFTHWebService CreateWebService(IServerKey server);

		IFTHWebService CreateSilentWebService(IServerKey server);

		IFTHWebService CreateWebServiceWithExceptions(IServerKey server);
	}
}
