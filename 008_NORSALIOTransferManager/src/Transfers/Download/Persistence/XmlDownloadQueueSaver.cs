/*
 * Writes each download queue item's fields as child elements inside the folder and file elements
 * that the base saver opens. Both kinds of item share the server, paths, date added, status, id
 * and size. Folders add their folder type, and files add their version, modification date and
 * parent folder id. Dates are written with the invariant culture, so the file text does not depend
 * on the user's locale settings.
 */
using System;
using System.Globalization;
using System.Xml;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Persistence;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Download.Persistence
{
    /// <summary>
    /// Saves download queue to the XML file.
    /// </summary>
    public class XmlDownloadQueueSaver : BaseTransferQueueSaver, ITransferQueueSaver
    {
        /// <summary>
        /// Root element for XML containing information about downloads queue.
        /// </summary>
		private const string DOWNLOADS_ROOT_ELEMENT = "downloads";

        /// <summary>
        /// Passes "downloads" up as the root element name, which the base saver opens around the
        /// whole queue.
        /// </summary>
        public XmlDownloadQueueSaver(string fileName) : base(fileName, DOWNLOADS_ROOT_ELEMENT) { }

        private void WriteCommonItemParams(ITransferItem item, XmlTextWriter writer)
        {
            // The server key's type decides, through the dispatcher's two callbacks, whether the
            // element is named "server" or "ticket-server". Both elements hold the same ToString
            // text.
            item.Server.Accept(new ServerKeyTypeDispatcher(
					key => writer.WriteElementString("server", item.Server.ToString()),
   		            key => writer.WriteElementString("ticket-server", item.Server.ToString())));

            writer.WriteElementString("destination-path", item.DestinationPath);

            writer.WriteElementString("date-added", item.DateAdded.ToString(CultureInfo.InvariantCulture));

            // Status is stored as its description text, not as a numeric enum value.
            writer.WriteElementString("status", TransferUtils.GetTransferStatusDescription(item.Status));

            writer.WriteElementString("remote-path", item.RemotePath);

            writer.WriteElementString("id", item.Id.ToString());

            writer.WriteElementString("size", item.Size.ToString());

            // The error-description element is left out entirely when there is no error text.
            if (item.ErrorDescription != null)
                writer.WriteElementString("error-description", item.ErrorDescription);
        }

        protected override void WriteFolder(XmlTextWriter writer, IFolderTransferItem folder)
        {
            WriteCommonItemParams(folder, writer);

            writer.WriteElementString("folder-type", folder.FolderType.ToString());
        }

        protected override void WriteFile(XmlTextWriter writer, IFileTransferItem file)
        {
            WriteCommonItemParams(file, writer);

            writer.WriteElementString("version", file.VersionInfo.Version.ToString());
            writer.WriteElementString("date-modified", file.VersionInfo.DateModified.ToString(CultureInfo.InvariantCulture));
            // The saved parent folder id matches the id that the loader passes back to the factory
            // for file items.
            writer.WriteElementString("folder-id", file.ParentFolderId.ToString());
        }
    }
}
