/*
 * Exposes one readable and settable Enabled flag.
 */
namespace NORSALIO.TransferManager.Transfers
{
	interface ITabPageEnabler
	{
		bool Enabled { get; set; }
	}
}
