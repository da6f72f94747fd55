/*
 * Writes upload queue entries as XML under an "uploads" root element, passing the file name and
 * root name to the base saver. Files and folders are written the same way. The server key is
 * tagged "server" or "ticket-server" according to its kind, then come the local path, date added,
 * status text, destination folder ID and path, size and any error description.
 */
namespace NORSALIO.TransferManager.Transfers.Upload.Persistence
{
	using System.Xml;
	using NORSALIO.TransferManager.Transfers.Common.Items;
	using NORSALIO.TransferManager.Transfers.Persistence;
	using NORSALIO.WS;
	using Common;

	/// <summary>
	/// Upload queue saver realisation
	/// </summary>
	public class XmlUploadQueueSaver : BaseTransferQueueSaver
	{
		private const string UPLOADS_ROOT_ELEMENT = "uploads";

		public XmlUploadQueueSaver(string fileName) : base(fileName, UPLOADS_ROOT_ELEMENT)
		{
		}

		protected override void WriteFile(XmlTextWriter writer,
				IFileTransferItem item)
		{
			WriteCommonItemParams(item, writer);
		}

	    private void WriteCommonItemParams(ITransferItem item, XmlTextWriter writer)
	    {
	        var dispatcher = new ServerKeyTypeDispatcher(
                    ws => writer.WriteElementString("server", item.Server.ToString()),
                    sso => writer.WriteElementString("ticket-server", item.Server.ToString()));
            item.Server.Accept(dispatcher);
	        writer.WriteElementString("local", item.LocalPath);
	        // Invariant culture keeps the saved date format independent of the user's regional
	        // settings.
	        writer.WriteElementString("date-added", item.DateAdded.
	                                                        ToString(System.Globalization.CultureInfo.InvariantCulture));
	        writer.WriteElementString("status", TransferUtils.GetTransferStatusDescription(item.Status));
	        writer.WriteElementString("folder-id", item.DestinationFolderId.ToString());
	        writer.WriteElementString("destination-path", item.DestinationPath);
	        writer.WriteElementString("size", item.Size.ToString());
	        // The element is left out, not written empty, when the item has no error.
	        if (item.ErrorDescription != null)
                writer.WriteElementString("error-description", item.ErrorDescription);
	    }

	    protected override void WriteFolder(XmlTextWriter writer,
				IFolderTransferItem item)
		{
			WriteCommonItemParams(item, writer);
		}

	}
}
