/*
 * Saves a transfer queue to an XML file by visiting it. SaveTransferQueue replaces any existing
 * file, opens the root element and traverses the queue. Each folder becomes a "folder" element
 * that wraps its own fields and then its nested items, while each file becomes a leaf "file"
 * element. Subclasses supply only the field writing. The writer field is shared between the save
 * method and the visit methods, so those visit methods work only during a save.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;

namespace NORSALIO.TransferManager.Transfers.Persistence
{
    /// <summary>
    /// Base class for saving a transfer queue to an XML file.
    /// </summary>
    public abstract class BaseTransferQueueSaver : ITransferItemVisitor, ITransferQueueSaver
    {
        private XmlTextWriter writer;
        private string fileName;
        private string rootElement;

        protected abstract void WriteFolder(XmlTextWriter writer, IFolderTransferItem folder);

        protected abstract void WriteFile(XmlTextWriter writer, IFileTransferItem file);

        public BaseTransferQueueSaver(string fileName, string rootElement)
        {
            this.fileName = fileName;
            this.rootElement = rootElement;
        }

        public void SaveTransferQueue(ITransferQueue queue)
        {
            Debug.Assert(queue != null);

            // The old file is deleted first, so the new XML is written from an empty file.
            if (File.Exists(fileName))
                File.Delete(fileName);

            // Encoding.Unicode produces a UTF-16 file, and the indented formatting puts one
            // element per line.
            writer = new XmlTextWriter(fileName, Encoding.Unicode);
            writer.Formatting = Formatting.Indented;
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(rootElement);
                queue.Traverse(this);
            }
            finally
            {
                // Runs even when traversal throws. WriteEndDocument closes any elements still
                // open, and Close releases the file.
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
        }

        public void VisitFolderTransferItem(IFolderTransferItem item)
        {
            writer.WriteStartElement("folder");
            WriteFolder(writer, item);
            // Children are written after the folder's own fields and before its closing tag, which
            // nests them inside the folder element.
            item.Traverse(this);
            writer.WriteEndElement();
        }

        public void VisitFileTransferItem(IFileTransferItem item)
        {
            writer.WriteStartElement("file");
            WriteFile(writer, item);
            writer.WriteEndElement();
        }
    }
}
