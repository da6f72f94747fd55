/*
 * Rebuilds a saved transfer queue from an XML file. LoadTransferQueue takes the document's last
 * top-level node and hands its children to ScanChildFilesFolders. That method walks "file" and
 * "folder" elements recursively and leaves building each item to the subclass's LoadFile and
 * LoadFolder. Subclasses can use ReadCommonItemParams to parse an item's child elements into an
 * ItemData, and SetCommonParams to copy the shared fields onto the item they build. A node that
 * fails is logged and skipped, so a damaged file yields a partial queue rather than an error.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Globalization;

using log4net;

using NORSALIO.WS;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Download.Persistence;

using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Upload.Persistence;


namespace NORSALIO.TransferManager.Transfers.Persistence
{
	public abstract class BaseXmlTransferQueueLoader
	{		
		/// <summary>
		/// Log entries from every subclass go under the XmlUploadQueueLoader logger name.
		/// </summary>
		protected ILog log = LogManager.GetLogger(typeof(XmlUploadQueueLoader));
		private string fileName;

		public BaseXmlTransferQueueLoader(string fileName)
		{
			this.fileName = fileName;
		}


		/// <summary>
		/// Returns an empty array when the file does not exist or cannot be parsed as XML. Other
		/// exceptions from Load, such as I/O errors, propagate to the caller.
		/// </summary>
		public ITransferItem[] LoadTransferQueue(ITransferQueue queue)
		{
			ArrayList queueList = new ArrayList();
			if (File.Exists(fileName))
			{
				try
				{								
					XmlDocument xml = new XmlDocument();
					// With no resolver, external DTDs and entities referenced by the file are not
					// fetched.
					xml.XmlResolver = null;
					xml.Load(fileName);
																																					
					XmlNodeList rootList = xml.ChildNodes;
					if (rootList.Count > 0)
					{
						// The XML declaration can come before the root element among the
						// document's children, so the last child is taken as the queue element.
						XmlNode queueNode = rootList.Item(rootList.Count - 1);
					
						XmlNodeList fileFolderList = queueNode.ChildNodes;
						ScanChildFilesFolders(fileFolderList, queue, new ListAdapter(queueList), null);
					}
				}
				catch (XmlException e)
				{
					log.Error("Error in LoadUploadQueue", e);
				}				
			}
			return (ITransferItem[])queueList.ToArray(typeof(ITransferItem));			
		}

		/// <summary>
		/// Elements other than "file" and "folder" are ignored, and a null item from LoadFile or
		/// LoadFolder is dropped. A folder is added to the bag before its children are scanned, and
		/// the folder itself serves as both their queue and their bag. The try/catch is per node,
		/// so one bad item does not stop its siblings.
		/// </summary>
		protected void ScanChildFilesFolders(XmlNodeList fileFolderNodes, ITransferQueue queue, TransferItemBag bag, IFolderTransferItem parent)
		{
			foreach (XmlNode node in fileFolderNodes)
			{
				try
				{
					if (node.LocalName == "file")
					{
						IFileTransferItem file = LoadFile(queue, node, parent);
						if (file != null)
							bag.Add(file);
					}
					else if (node.LocalName == "folder")
					{
						IFolderTransferItem folder = LoadFolder(queue, node, parent);
						if (folder != null)
						{
							bag.Add(folder);
							ScanChildFilesFolders(node.ChildNodes, folder, new QueueAdapter(folder), folder);
						}
					}
				}
				catch (Exception e)
				{
					log.Error("Error loading queue", e);
				}
			}				
		}

		protected abstract IFolderTransferItem LoadFolder(ITransferQueue
			  queue, XmlNode node, IFolderTransferItem parent);
		protected abstract IFileTransferItem LoadFile(ITransferQueue queue, 
			XmlNode node, IFolderTransferItem parent);

		/// <summary>
		/// Each recognised child element sets one field, and a repeated element overwrites the
		/// earlier value. Because "server" and "ticket-server" both set server, the later one wins.
		/// An empty element has no FirstChild, so the resulting exception skips the whole item in
		/// ScanChildFilesFolders.
		/// </summary>
		protected static ItemData ReadCommonItemParams(XmlNode node)
		{
			ItemData itemData = new ItemData();

			foreach (XmlNode queueNode in node.ChildNodes)
			{
				if (queueNode.LocalName == "server")
					itemData.server = ServerKey.DeserializeOld(queueNode.FirstChild.Value);
				else if (queueNode.LocalName == "ticket-server")
					itemData.server = SsoServerKey.FromTicketServerUrl(queueNode.FirstChild.Value);
				else if (queueNode.LocalName == "local")
					itemData.localPath = queueNode.FirstChild.Value;
				else if (queueNode.LocalName == "destination-path")
					itemData.destPath = queueNode.FirstChild.Value;
				else if (queueNode.LocalName == "date-added")
					itemData.dateAdded = SafeToDateTime(queueNode.FirstChild.Value, DateTime.Now);
				else if (queueNode.LocalName == "status")
					itemData.status = TransferUtils.GetTransferStatusFromDescription(queueNode.FirstChild.Value);
				else if (queueNode.LocalName == "folder-id")
					itemData.parentFolderId = SafeToInt32(queueNode.FirstChild.Value, -1);
				else if (queueNode.LocalName == "error-description")
					itemData.errorDescription = queueNode.FirstChild.Value;
				else if (queueNode.LocalName == "version")
					itemData.version = SafeToInt32(queueNode.FirstChild.Value, 1);
				else if (queueNode.LocalName == "date-modified")
					itemData.dateModified = SafeToDateTime(queueNode.FirstChild.Value, DateTime.MinValue);
				else if (queueNode.LocalName == "remote-path")
					itemData.remotePath = queueNode.FirstChild.Value;
				else if (queueNode.LocalName == "folder-type")
					itemData.folderType = SafeToInt32(queueNode.FirstChild.Value, 0);
				else if (queueNode.LocalName == "id")
					itemData.id = SafeToInt32(queueNode.FirstChild.Value, 0);
				else if (queueNode.LocalName == "size")
					itemData.size = SafeToInt64(queueNode.FirstChild.Value, 0);
			}
			return itemData;
		}

		/// <summary>
		/// Any parse failure, including overflow, gives the default. For example, "3000000000" as
		/// folder-id becomes -1.
		/// </summary>
		private static int SafeToInt32(string value, int defValue)
		{
			try
			{
				return Convert.ToInt32(value);
			}
			catch
			{
				return defValue;
			}
		}

		private static long SafeToInt64(string value, long defValue)
		{
			try
			{
				return Convert.ToInt64(value);
			}
			catch
			{
				return defValue;
			}
		}


		/// <summary>
		/// Dates are read with the invariant culture, so they parse the same on every machine
		/// locale.
		/// </summary>
		private static DateTime SafeToDateTime(string value, DateTime defValue)
		{
			try
			{
				return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
			}
			catch
			{
				return defValue;
			}
		}
		/// <summary>
		/// Only the date added, status, error description and parent are copied here. Everything
		/// else is set by the subclass.
		/// </summary>
		protected static void SetCommonParams(ItemData id, IModifiableTransferItem modItem, IFolderTransferItem parent)
		{
			modItem.DateAdded = id.dateAdded;
			modItem.Status = id.status;
			modItem.ErrorDescription = id.errorDescription;
			modItem.Parent = parent;			
		}

		/// <summary>
		/// A value of -1 marks a field as missing for the validity checks. Unparsable id and
		/// folder-type fall back to 0, and version falls back to 1, so those still pass the checks.
		/// </summary>
		public class ItemData
		{
			// common:
			public int parentFolderId = -1;
			public string localPath = null;
			public IServerKey server = null;
			public string destPath = null;
			public DateTime dateAdded = DateTime.Now;
			public DateTime dateModified = DateTime.MinValue;
			public TransferStatus status = TransferStatus.PENDING;
			public string errorDescription = null;
			// file:
			public int version = -1;
			public string remotePath = null;
			// folder:			
			public int id = -1;

			public int folderType = -1;

			public long size = 0;


			public bool ValidForUpload()
			{
				return (parentFolderId != -1) &&
					(localPath != null) &&
					(server != null) &&
					(destPath != null);
			}

			public bool FolderValidForDownload()
			{
				// object must be complete - all attributes must be non-default valued:
				return (destPath != null) && (server != null) && (remotePath != null) 
					&& (folderType != -1) && (id != -1);
			}

			/// <summary>
			/// A size of 0, whether recorded or from an unparsable value, makes the file invalid
			/// for download.
			/// </summary>
			public bool FileValidForDownload()
			{
				// object must be complete - all attributes must be non-default valued:
				return (destPath != null) && (server != null) && 
					(remotePath != null) && (version != -1) &&
					(dateModified != DateTime.MinValue) && (parentFolderId != -1) &&
					(size != (long)0);
			}
		}
	}
}
