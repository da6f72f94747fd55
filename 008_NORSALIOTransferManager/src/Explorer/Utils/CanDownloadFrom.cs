/*
 * Decides whether a selection of entries can be downloaded: the constructor records the parent
 * THRU folder and its downloadability, then Items visits each entry and ANDs in a verdict, so one
 * refusal makes the answer false.
 */
using System.Collections.Generic;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.Utils;

using log4net;

namespace NORSALIO.TransferManager.Explorer.Utils  {
    public class CanDownloadFrom : IModelEntryVisitor {
	
        /// <summary>
        /// Parent's IsDownloadable result, applied to every file visited.
        /// </summary>
        private  bool            canDownloadFiles;
        private  THRUFolder      parent;
        private  bool            canDownload;

        public CanDownloadFrom(IFolder parent) {
            canDownloadFiles = false;
            this.parent = null;
            canDownload = false;
            if (parent != null) {
                parent.Accept(Do.WithTHRUFolder(thruFolder => {
                    canDownloadFiles = NORSALIO.TransferManager.Transfers.Common.TransferUtils.IsDownloadable(thruFolder);
                    this.parent = thruFolder;
                }));
            }
        }

        public THRUFolder  Parent {
            get { return parent; }
        }

        public void Visit(IFile file) {
            canDownload &= canDownloadFiles;
        }

        public void Visit(IFolder folder) {
            folder.Accept(Do.WithTHRUFolder(thruFolder => {
                canDownload &= NORSALIO.TransferManager.Transfers.Common.TransferUtils.IsDownloadable(thruFolder);
            }));
        }

        /// <summary>
        /// Needs a THRU parent and at least one entry; for example, two files under a
        /// non-downloadable parent give true &amp;&amp; false &amp;&amp; false = false.
        /// </summary>
        public bool Items(IList<IModelEntry> items) {
            if (parent == null ||items.Count == 0)
                return false;

            // Reset on each call because the visits only AND into this field.
            canDownload = true;
            foreach (IModelEntry entry in items) {
                entry.Accept(this);
            }

            return canDownload;
        }
 
    }
}
