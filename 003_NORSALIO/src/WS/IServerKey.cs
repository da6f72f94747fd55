namespace NORSALIO.WS
{
	/// <summary>
	/// Identifies a server: password based, single sign-on, or the default one.
	/// </summary>
	public interface IServerKey
	{
		bool IsDefault { get; }

		void Accept(IServerKeyVisitor visitor);
	}

	public interface IServerKeyVisitor
	{
		void Visit(ServerKey server);

		void Visit(SsoServerKey server);

		void Visit(DefaultServerKey server);
	}
}
