/*
 * Display of a transfer tab: enabled state, write-only remaining and rate texts, the list view of
 * transfers and its images.
 */
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.TransferManager.Transfers
{
	public interface ITransferDisplay
	{
		bool Enabled { get; set; }

		string Remaining { set; }

		string TransferRate { set; }

		ExtListView TransferView { get; }

		IImageListAdapter TransferImages { get; }
	}
}
