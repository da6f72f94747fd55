/*
 * Adapts two delegates into a connection-parameters visitor: Accept on a ConnectionParameters runs
 * the first delegate, and on SsoConnectionParameters the second, so callers branch on the type
 * without casts.
 */
using System;

namespace NORSALIO.WS
{
	public class CPTypeDispatcher: IConnectionParametersVisitor
	{
		private Action<ConnectionParameters> withCp;
		private Action<SsoConnectionParameters> withSso;

		public CPTypeDispatcher(Action<ConnectionParameters> withCp,
			Action<SsoConnectionParameters> withSso)
		{
			this.withCp = withCp;
			this.withSso = withSso;
		}		

		public void Visit(ConnectionParameters cp)
		{
			withCp(cp);
		}

		public void Visit(SsoConnectionParameters cp)
		{
			withSso(cp);
		}
	}
}
