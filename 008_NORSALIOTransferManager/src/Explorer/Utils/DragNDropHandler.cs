using System.Windows.Forms;

using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.StringUtils;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.Utils
{
	/// <summary>
	/// The explorer's drop handler: files and folders dropped from outside (DragNDropUtils'
	/// upload format) on a THRU folder, or on the list of one, are uploaded to it when upload there
	/// is possible (CanUpload); nothing is dragged out of the explorer.
	/// </summary>
	public class DragNDropHandler : IDragNDropHandler
	{
		private readonly IUploadManager uploadManager;
		private readonly IExplorerMediator explorer;

		public DragNDropHandler(IUploadManager uploadManager, IExplorerMediator explorer)
		{
			this.uploadManager = uploadManager;
			this.explorer = explorer;
		}

		public DragNDropInfo BeginDrag(Selection selection)
		{
			return DragNDropInfo.Disabled();
		}

		public DragNDropInfo ContinueDrag(IModelEntry entry, DragEventArgs args)
		{
			return UploadTarget(entry, args.Data) != null ? DragNDropInfo.Enabled(args.Data, DragDropEffects.Copy) : DragNDropInfo.Disabled();
		}

		public void Drop(IModelEntry entry, DragEventArgs args)
		{
			THRUFolder folder = UploadTarget(entry, args.Data);
			if (folder != null)
				uploadManager.Upload(folder, FilePathUtil.CreatePath(folder, explorer.Model), DragNDropUtils.GetUploadData(args.Data), ServerKeys.Default);
		}

		private static THRUFolder UploadTarget(IModelEntry entry, IDataObject data)
		{
			CanUpload canUpload = new CanUpload();
			return DragNDropUtils.AcceptUploadData(data) && canUpload.To(entry) ? canUpload.Target : null;
		}
	}
}
