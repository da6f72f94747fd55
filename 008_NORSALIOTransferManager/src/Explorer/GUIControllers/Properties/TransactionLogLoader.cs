/*
 * Fetches one model entry's filesystem log through the web service on an IAsyncExec worker. Load
 * schedules DoLoad with this object as the result receiver. DoLoad visits the entry, calls the
 * file or folder variant of the service and stores the result in the log field. OnSuccess then
 * raises LogLoaded with that field, or OnError raises LoadingError.
 */
using System;

using NORSALIO.WS;

using NORSALIO.Common;
using NORSALIO.Common.Utils;

using FILE_LOG = NORSALIO.WS.NORSALIOFileSystemLogItemData;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.THRU;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	/// <summary>
	/// Class for loading a transaction log from the server.
	/// </summary>
	public class TransactionLogLoader : IResultReceiver
	{
		public event Action<FILE_LOG[]> LogLoaded;
		public event Action<Exception> LoadingError;

		IFTHWebService webService;
		IAsyncExec exec;
		/// <summary>
		/// This field carries the result from DoLoad to OnSuccess.
		/// </summary>
		FILE_LOG[] log;

		private IModelEntry content;

		public TransactionLogLoader(IFTHWebService webService, IAsyncExec exec, IModelEntry content)
		{
			this.webService = webService;
			this.exec = exec;
			this.content = content;
		}

		/// <summary>
		/// Invokes asynchronous call to server and displays transaction log dialog window.
		/// </summary>
		public void Load()
		{
			exec.Execute(new NoArgsAction(DoLoad), this);
		}

		private void DoLoad()
		{
			content.Accept(new ModelEntryVisitor(LoadFileLog, LoadFolderLog));
			if (log == null)
			{
				// A null result becomes an empty array, so LogLoaded handlers receive an array
				// after a successful load.
				log = new FILE_LOG[] {};
			}
		}

		private void LoadFolderLog(IFolder folder)
		{
			THRUFolder thruFolder = folder as THRUFolder;				
			// Only THRUFolder entries are queried; any other folder type leaves log as it was.
			if (thruFolder != null) log = webService.GetFolderFilesystemLog(thruFolder.Data.FolderID);
		}

		private void LoadFileLog(IFile file)
		{
			THRUFile thruFile = file as THRUFile;
			// Only THRUFile entries are queried; any other file type leaves log as it was.
			if (thruFile != null) log = webService.GetFileFilesystemLog(thruFile.Data.FileID);
		}

		#region IResultReceiver Members

		public void OnSuccess()
		{
			CollectionUtils.Fire.Event(LogLoaded, log);
		}

		public void OnError(Exception e)
		{
			CollectionUtils.Fire.Event(LoadingError, e);
		}
		#endregion
	}
}
