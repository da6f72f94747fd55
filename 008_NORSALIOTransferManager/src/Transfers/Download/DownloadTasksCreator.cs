/*
 * Turns a selection of model entries into download tasks, each holding the entry and the path of
 * its parent folder as reported by the web service. Each entry is dispatched to a file or folder
 * handler. Both handlers look up parent paths through a cache keyed by parent folder ID, which is
 * rebuilt on every CreateTasks call. An access-denied SOAP fault is turned into a permission
 * exception that lists the affected items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using log4net;

using NORSALIO.Browser.Model;
using NORSALIO.WS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Transfers.Download {
  
  public class DownloadTasksCreator : IDownloadTasksCreator {
    
    private IFTHWebServiceFactory serviceFactory;
    /// <summary>
    /// Maps parent folder ID to parent path and is reset at the start of each CreateTasks call, so
    /// entries that share a folder need only one service lookup per call.
    /// </summary>
    private Dictionary<int, string> paths;

    public DownloadTasksCreator(IFTHWebServiceFactory serviceFactory) {
      this.serviceFactory = serviceFactory;
    }

    public List<DownloadTask> CreateTasks(IList<IModelEntry> selection) {
      paths = new Dictionary<int, string>();
      List<DownloadTask> result = new List<DownloadTask>();
      ModelEntryDispatcher<DownloadTask> dispatcher = new ModelEntryDispatcher<DownloadTask>(FileTask, FolderTask);
      try {
        foreach (IModelEntry entry in selection) {
          entry.Accept(dispatcher);
          if (dispatcher.Result != null) {
            result.Add(dispatcher.Result);
          }
        }
      } catch (SoapException ex) {
        if (WSExceptions.ExtractExceptionId(ex) == WSExceptions.ACCESS_DENIED) { // gather failed items from both result(tasks) and selection(IModelEntry)
          List<string> failedFiles = new List<string>();
          List<string> failedFolders = new List<string>();
          result.ForEach(obj => {
            if (obj.IsFolder)
              failedFolders.Add(obj.SourcePath);
            else
              failedFiles.Add(obj.SourcePath);
          });
          // The selection range from result.Count to selection.Count, as picked by Slice, is
          // reported by entry name, while tasks already built are reported by SourcePath above.
          Slice.From(selection).List(result.Count, selection.Count).ForEach(obj => {
            obj.Accept(new ModelEntryVisitor(
              (file) => { failedFiles.Add(file.Name); },
              (folder) => { failedFolders.Add(folder.Name); }));
          });
          throw new DownloadPermissionException(failedFolders, failedFiles);
        } else {
          // Any other SOAP fault is rethrown with its stack trace, and no partial task list is
          // returned.
          throw;
        }
      }
      return result;
    }

    private DownloadTask FileTask(IFile file) {
      // If the delegate below is not invoked, null is returned and CreateTasks adds nothing for
      // this entry.
      DownloadTask task = null;
      file.Accept(
        Do.WithTHRUFile(
          delegate(THRUFile thruFile) {
            // The service returns the file's own path, and PathToParent caches its parent part
            // under ParentFolderID, so later files in that folder skip GetFilePath.
            string pathToParent = PathToParent(thruFile.Data.ParentFolderID, service => service.GetFilePath(thruFile.Data.FileID));
            task = DownloadTask.FileTask(thruFile, pathToParent);
          }));
      return task;
    }

    private DownloadTask FolderTask(IFolder folder) {
      DownloadTask task = null;
      folder.Accept(
        Do.WithTHRUFolder(
          delegate(THRUFolder thruFolder) {
            // ParentFolderID is nullable here, and .Value throws InvalidOperationException when it
            // has no value.
            string pathToParent = PathToParent(thruFolder.Data.ParentFolderID.Value, service => service.GetFolderPath(thruFolder.Data.FolderID));
            task = DownloadTask.FolderTask(thruFolder, pathToParent);
          }));
      return task;
    }

    /// <summary>
    /// Only the first request for a parent ID calls GetPath, and the cached value is the parent
    /// part of whatever path that first call returned.
    /// </summary>
    private string PathToParent(int parent, Converter<IFTHWebService, string> GetPath) {
      if (!paths.ContainsKey(parent)) {
        paths.Add(parent, GetParentPath(GetPath(WebService)));
      }
      return paths[parent];
    }

    /// <summary>
    /// Drops trailing backslashes, then everything from the last backslash: a\b\c\ gives a\b, and a
    /// path with no backslash, such as c, is returned unchanged.
    /// </summary>
    private string GetParentPath(string path) {
      string pathWithoutLastSlash = path.TrimEnd(new char[] { '\\' });
      int lastSlashPosition = pathWithoutLastSlash.LastIndexOf("\\");
      if (lastSlashPosition != -1) {
        return pathWithoutLastSlash.Remove(lastSlashPosition);
      } else return pathWithoutLastSlash;
    }

    private IFTHWebService WebService {
      get {
        // A new service is requested from the factory on every access, always with
        // ServerKeys.Default.
        return serviceFactory.CreateWebService(ServerKeys.Default);
      }
    }

  }

}
