/*
 * A visitor with one Visit overload for each key class, DistributionKey and NewDistributionKey.
 */
namespace NORSALIO.Distribution
{
	public interface IDistributionKeyVisitor
	{
		void Visit(DistributionKey key);
		void Visit(NewDistributionKey key);
	}
}
