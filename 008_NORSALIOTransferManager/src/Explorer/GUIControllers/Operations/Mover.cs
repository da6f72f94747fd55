/*
 * Carries out a move on the server and reports the result. The constructor sorts the selected
 * entries into THRU folder ids and file ids. Move first reads the destination again from the
 * server to confirm create permission, then moves the folders and the files in two separate calls.
 * OnSuccess and OnError record the error state and forward the outcome to the IMoveResultReceiver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    internal class Mover : IResultReceiver
    {
        private readonly IFTHWebService service;
        private readonly THRUFolder destFolder;
        private readonly Selection content;
        private readonly IMoveResultReceiver resultReceiver;
        /// <summary>
        /// Built once in the constructor, so Move uses the selection as it was when this Mover was
        /// created.
        /// </summary>
        private readonly THRUContentIdCollector collector;
        private Exception error = null;

        public Mover(IFTHWebService service, THRUFolder destFolder, Selection content, IMoveResultReceiver resultReceiver)
        {
            this.service = service;
            this.destFolder = destFolder;
            this.content = content;
            this.resultReceiver = resultReceiver;
            collector = new THRUContentIdCollector(content.SelectedItems);
        }

        public Exception Error
        {
            get { return error; }
        }

        public void Move()
        {
            EnsureHaveCreatePermission(destFolder);
            // Folders are moved first, and if that call throws, the files are not moved. An empty
            // group skips its call.
            if (collector.Folders.Length > 0)
                service.MoveFolders(collector.Folders, destFolder.Data.FolderID);
            if (collector.Files.Length > 0)
                service.MoveFiles(collector.Files, destFolder.Data.FolderID);
        }

        private void EnsureHaveCreatePermission(THRUFolder folder)
        {
            // The folder is fetched again rather than trusting destFolder's cached data, so a
            // permission lost since the tree loaded is detected. The FolderNotAvailableException
            // thrown here is the one MoveDialogController.MoveError reports.
            NORSALIOFolderData folderData = service.GetFolder(folder.Data.FolderID);
            if (!PermissionUtil.HasPermission(THRUFolder.FromData(folderData), NORSALIOPermissions.CREATE))
            {
                throw new FolderNotAvailableException();
            }
        }

        public void OnSuccess()
        {
            error = null;
            resultReceiver.MoveComplete(destFolder, content);
        }

        public void OnError(Exception e)
        {
            error = e;
            resultReceiver.MoveError(e, destFolder, content);
        }

        #region Nested type: THRUContentIdCollector

        /// <summary>
        /// Visitor that splits entries into folder ids and file ids. Entries that are not THRU
        /// files or THRU folders add nothing.
        /// </summary>
        private class THRUContentIdCollector : IModelEntryVisitor
        {
            private List<int> folders = new List<int>();
            private List<int> files = new List<int>();

            public THRUContentIdCollector(IList<IModelEntry> content)
            {
                foreach (IModelEntry item in content) item.Accept(this);
            }

            public int[] Folders
            {
                // ToArray returns a new copy on each access, so callers cannot change the
                // collected lists.
                get { return folders.ToArray(); }
            }

            public int[] Files
            {
                get { return files.ToArray(); }
            }

            #region IModelEntryVisitor Members

            public void Visit(IFile file)
            {
                file.Accept(
                    Do.WithTHRUFile(
                        delegate(THRUFile thruFile)
                            {
                                files.Add(thruFile.Data.FileID);
                            }));
            }

            public void Visit(IFolder folder)
            {
                folder.Accept(
                    Do.WithTHRUFolder(
                        delegate(THRUFolder thruFolder)
                            {
                                folders.Add(thruFolder.Data.FolderID);
                            }));
            }

            #endregion
        }

        #endregion
    }
}
