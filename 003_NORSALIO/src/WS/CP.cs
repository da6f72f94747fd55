using System.Diagnostics;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS
{
	/// <summary>
	/// Helper class to create connection parameters inheritors
	/// without knowing their actual type. It is some kind of factory,
	/// but with only static method. 
	/// Actual type depends on the server key type (password based/sso).
	/// </summary>
	public class CP
	{
		private class ServerKeyDispatcher: IServerKeyVisitor
		{
			private IConnectionParameters cp;

			/// <summary>
			/// cp is reset before dispatch, so a key whose visit sets nothing, such as the default
			/// key, returns null.
			/// </summary>
			public IConnectionParameters GetCp(IServerKey server)
			{
				cp = null;
				server.Accept( this );
				return cp;
			}

			public void Visit(ServerKey server)
			{
				cp = ConnectionParameters.FromServerKey( server );				
			}

			public void Visit(SsoServerKey server)
			{				
				cp = new SsoConnectionParameters( server );
			}

			/// <summary>
			/// The default key must be resolved to a real server before it gets here; in release
			/// builds it yields null.
			/// </summary>
			public void Visit(DefaultServerKey server)
			{
				Debug.Fail( "Default server key should not be passed here!" );
			}
		}

		/// <summary> Creates connection parameters depending on server key type. </summary>
		public static IConnectionParameters From( IServerKey server )
		{
			ServerKeyDispatcher dispatcher = new ServerKeyDispatcher();
			return dispatcher.GetCp( server );
		}
	}
}
