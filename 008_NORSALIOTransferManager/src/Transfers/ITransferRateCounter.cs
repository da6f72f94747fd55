/*
 * Measures transfer rate: start and stop counting, register portion sizes, read the current and
 * previous rates, and reset.
 */
namespace NORSALIO.TransferManager.Transfers
{
   public interface ITransferRateCounter
   {
	   void StartCounting();

	   void StopCounting();

	   void RegisterTransferPortion(long portionSize);

	   int GetTransferRate();

	   int GetPreviousTransferRate();

	   void Reset();

	   bool IsStarted { get; }
   }
}
