namespace NORSALIO.WS
{
	/// <summary>
	/// What is needed to log into one server.
	/// </summary>
	public interface IConnectionParameters
	{
		IServerKey Server { get; }

		string UserName { get; }

		bool HasEmptyFields();

		bool LoginDataChanged(IConnectionParameters oldParams);

		bool ServerChanged(IConnectionParameters oldParams);

		void Accept(IConnectionParametersVisitor visitor);
	}

	public interface IConnectionParametersVisitor
	{
		void Visit(ConnectionParameters cp);

		void Visit(SsoConnectionParameters cp);
	}
}
