/*
 * Supplies the folder-upload pieces to the base folder strategy. It checks that the local
 * directory exists and names the item after it. It reads the local tree with LocalDirectoryReader,
 * builds the matching folders on the server with RemoteDirectoryStructureCreator, and validates
 * the destination folder unless permission checks are skipped. The item factory and parameters
 * obtainer it receives are only passed on to that reader and creator, and both are built fresh on
 * each request.
 */
using System.IO;
using System.ComponentModel;

using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
using NORSALIO.TransferManager.Transfers.Items;

namespace NORSALIO.TransferManager.Transfers.Upload
{
	/// <summary>
	/// Обрабатывает задание на закачку папки
	/// </summary>
	public class FolderUploadStrategy : BaseFolderTransferStrategy
	{
		readonly ITransferItemFactory itemFactory;
		readonly ITransferParametersObtainer tpObtainer;

		public FolderUploadStrategy(ITransferErrorHandler errorHandler, 
			ITransferUtils transferUtils, ISynchronizeInvoke invoker, 
			IUserMessage userMessage, ITransferItemFactory itemFactory,
			ITransferParametersObtainer tpObtainer) : 
			base(errorHandler, transferUtils, invoker, userMessage)
		{
			this.itemFactory = itemFactory;
			this.tpObtainer = tpObtainer;
		}

		#region IDirectoryOperationStrategy Members

		protected override void DoPrepare(IModifiableTransferItem item)
		{
			// Throws FileNotFoundException, not DirectoryNotFoundException, so
			// FileNotFoundErrorHandler applies to folders too; its message says "folder" for
			// folder items.
			if (!Directory.Exists(item.LocalPath)) throw new FileNotFoundException();
			item.Name = TransferUtils.ExtractShortName(item.LocalPath);
		}

		protected override IDirectoryReader GetDirectoryReader(ISynchronizeInvoke invoker, IUserMessage userMessage)
		{
			return new NORSALIO.TransferManager.Transfers.Upload.Service.LocalDirectoryReader(itemFactory, invoker, userMessage);
		}

		protected override IDirectoryStructureCreator GetDirectoryStructureCreator(ISynchronizeInvoke invoker, IUserMessage userMessage)
		{
			return new NORSALIO.TransferManager.Transfers.Upload.Service.RemoteDirectoryStructureCreator(transferUtils, invoker, userMessage, tpObtainer);
		}

		protected override void DoPreCheck(IModifiableTransferItem item)
		{
			if (!item.SkipPermissionChecks) transferUtils.CheckUploadTargetFolderValid(item.Server, item.DestinationFolderId);
		}

		protected override void DoPostCheck(IModifiableTransferItem item)
		{}

		#endregion
	}
}
