/*
 * Rebuilds upload items from XML nodes as part of the base XML queue loader. Each folder or file
 * node is read into ItemData. Nodes whose data fails ValidForUpload yield null, and the rest
 * become items from the factory. Shared fields and the parent link are then applied, and Size is
 * set last.
 */
using System.Xml;

using NORSALIO.TransferManager.Transfers.Persistence;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Items;

namespace NORSALIO.TransferManager.Transfers.Upload.Persistence
{
	public class XmlUploadQueueLoader : BaseXmlTransferQueueLoader, ITransferQueueLoader
	{
		private ITransferItemFactory transferItemFactory;

		public XmlUploadQueueLoader(ITransferItemFactory transferItemFactory, string fileName) : base(fileName)
		{
			this.transferItemFactory = transferItemFactory;
		}

		#region Overrides

		protected override IFolderTransferItem LoadFolder(ITransferQueue queue, XmlNode node, IFolderTransferItem parent)
		{
			ItemData data = ReadCommonItemParams(node);

			// Invalid data gives null instead of an item.
			if (!data.ValidForUpload())
				return null;

			IFolderTransferItem item = transferItemFactory.CreateFolderUploadItem(data.server, queue, data.parentFolderId, data.localPath, data.destPath);
			IModifiableTransferItem modItem = (IModifiableTransferItem) item;

			SetCommonParams(data, modItem, parent);
			// Size is assigned after SetCommonParams, not through the factory call.
			modItem.Size = data.size;

			return item;
		}

		protected override IFileTransferItem LoadFile(ITransferQueue queue, XmlNode node, IFolderTransferItem parent)
		{
			ItemData data = ReadCommonItemParams(node);

			if (!data.ValidForUpload())
				return null;

            IFileTransferItem item = transferItemFactory.CreateFileUploadItem(data.server, queue, data.parentFolderId, data.localPath, data.destPath);
			IModifiableTransferItem modItem = (IModifiableTransferItem) item;

			SetCommonParams(data, modItem, parent);
			// The file branch follows the same order as LoadFolder: validate, create, apply common
			// fields, then set Size.
			modItem.Size = data.size;

			return item;
		}

		#endregion

	}

}
