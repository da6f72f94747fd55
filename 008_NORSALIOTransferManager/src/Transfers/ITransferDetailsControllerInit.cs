/*
 * Setup side of the details controller: Init binds a folder and its paths, FormClose reports
 * closing, and it is disposable.
 */
using System;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
	interface ITransferDetailsControllerInit : ITransferDetailsController, IDisposable
	{
		void Init(IFolderTransferItem folder, ITransferPaths paths);

		event EventHandler FormClose;
	}
}
