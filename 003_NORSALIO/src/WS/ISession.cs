using System;

namespace NORSALIO.WS
{
	/// <summary>
	/// The login session of one server.
	/// </summary>
	public interface ISession
	{
		IConnectionParameters ConnectionParameters { get; set; }

		Exception LastError { get; set; }

		bool AllowSilentRelogin { get; }

		void Expire(Exception reason);

		void ApplyStateProcessor(ISessionStateProcessor stateProcessor);

		void WaitForLogin();
	}

	/// <summary>
	/// The state changes of a session, used by the state processors.
	/// </summary>
	public interface ISessionFSM
	{
		SessionState State { get; }

		NORSALIOSessionData SessionData { get; }

		void BeginLogin();

		void LoginSuccess(NORSALIOSessionData sessionData);

		void LoginError(Exception error);
	}

	public interface ISessionStateProcessor
	{
		void ProcessSessionState(ISessionFSM fsm);
	}

	public interface ISessionRegistry
	{
		ISession GetSession(IServerKey server);
	}

	/// <summary>
	/// Logs in when needed and hands out the session of a server.
	/// </summary>
	public interface ISessionPolicy
	{
		NORSALIOSessionData EnsureLoggedIn(IServerKey server);

		void ExpireSession(IServerKey server, Exception reason);
	}
}
