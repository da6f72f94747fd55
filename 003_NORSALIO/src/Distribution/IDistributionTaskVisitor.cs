/*
 * A visitor with one Visit overload each for DistributionCreate and DistributionUpdate tasks.
 */
namespace NORSALIO.Distribution
{
	public interface IDistributionTaskVisitor
	{
		void Visit(DistributionCreate create);
		void Visit(DistributionUpdate update);
	}
}
