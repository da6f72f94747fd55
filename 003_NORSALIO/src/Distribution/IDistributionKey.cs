/*
 * Identifies a distribution on a server and dispatches a visitor according to the concrete key
 * type.
 */
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
	public interface IDistributionKey
	{	
		IServerKey Server { get; }
		void Accept(IDistributionKeyVisitor visitor);
	}
}
