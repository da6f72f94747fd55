/*
 * Decides whether all entries in a list can be downloaded. It visits each entry with one visitor
 * and ANDs the per-entry results of TransferUtils.IsDownloadable, and an empty list gives false.
 */
using System.Collections.Generic;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common;

namespace NORSALIO.TransferManager.Explorer.Utils {
	public class CanDownload : IModelEntryVisitor {
		private bool download = false;
		private bool downloadItem = false;
		
		private CanDownload() {
			
		}

		public static bool Items(IList<IModelEntry> items) {
			CanDownload canDownload = new CanDownload();
			if (items.Count == 0) 
				return false;
			canDownload.download = true;
			foreach (IModelEntry modelEntry in items) {
				// The flag is reset before each visit, so an entry that neither Visit sets counts
				// as not downloadable. For example, a downloadable file followed by a
				// non-downloadable folder gives true & true & false = false.
				canDownload.downloadItem = false;
				modelEntry.Accept(canDownload);
				canDownload.download &= canDownload.downloadItem;
			}
			return canDownload.download;
		}

		public void Visit(IFile file) {
			file.Accept(Do.WithTHRUFile(
				delegate(THRUFile thruFile) {
					downloadItem = TransferUtils.IsDownloadable(thruFile);
				}));
		}

		public void Visit(IFolder folder) {
			folder.Accept(Do.WithTHRUFolder(
				delegate(THRUFolder thruFolder) {
					downloadItem = TransferUtils.IsDownloadable(thruFolder);
				}));
		}
	}
}
