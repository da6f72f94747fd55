/*
 * Processor with a Start and a Stop call and no other members.
 */
namespace NORSALIO.Distribution.Processing
{
	public interface IDistributionProcessor
	{
		void Start();
		void Stop();
	}
}
