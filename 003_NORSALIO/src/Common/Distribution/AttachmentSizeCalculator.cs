/*
 * Works out the size of one attachment per visit. A local file is read from the disk and a local
 * folder is walked recursively, with ProgressChanged raised every ProgressNotifyInterval files
 * counted. A remote item's size comes from one call to the web service for Server. Each visit
 * resets the running total and the stop flag first, and Stop ends a folder walk early.
 */
using System;
using System.IO;
using NORSALIO.WS;

namespace NORSALIO.Common.Distribution
{
    /// <summary>
    /// Sizes one attachment per visit: a local file or folder from the disk (a folder is walked and
    /// ProgressChanged is raised every ProgressNotifyInterval files), a remote file or folder from
    /// the server Server names.
    /// </summary>
    public class AttachmentSizeCalculator : IAttachmentSizeCalculator
    {
        private readonly IFTHWebServiceFactory serviceFactory;
        private IServerKey server = ServerKeys.Default;
        /// <summary>
        /// Result of the last visit. During a folder walk it grows file by file, so a
        /// ProgressChanged handler reads a partial total.
        /// </summary>
        private long size;
        private int counted;
        /// <summary>
        /// Volatile because Stop may be called from a thread other than the one walking, and the
        /// walk must see the write.
        /// </summary>
        private volatile bool stopped;
        /// <summary>
        /// Must be positive, since zero makes the modulo in AddFolder throw. With 100, the event
        /// fires after the 100th, 200th, ... file.
        /// </summary>
        private int progressNotifyInterval = 100;

        public AttachmentSizeCalculator(IFTHWebServiceFactory serviceFactory)
        {
            this.serviceFactory = serviceFactory;
        }

        public long Size
        {
            get { return size; }
        }

        public IServerKey Server
        {
            get { return server; }
            set { server = value; }
        }

        public int ProgressNotifyInterval
        {
            get { return progressNotifyInterval; }
            set { progressNotifyInterval = value; }
        }

        public event EventHandler ProgressChanged;

        public void Stop()
        {
            stopped = true;
        }

        public void Visit(LocalAttachment att)
        {
            // Start also clears the stop flag, so a Stop called before this visit has no effect on
            // it.
            Start();
            if (att.Type == FileFolderType.File)
                size = new FileInfo(att.Path).Length;
            else
                AddFolder(new DirectoryInfo(att.Path));
        }

        public void Visit(RemoteAttachment att)
        {
            Start();
            IFTHWebService service = serviceFactory.CreateWebServiceWithExceptions(server);
            // One service call, with no progress events; Stop cannot interrupt it.
            size = att.Type == FileFolderType.File ? service.GetFile(att.Id).Size : service.GetFolderSize(att.Id);
        }

        private void Start()
        {
            stopped = false;
            size = 0;
            counted = 0;
        }

        /// <summary>
        /// A folder's own files come first, then each subfolder, depth first. counted runs across
        /// the whole tree: with folders of 60 and 50 files, the event fires at the 40th file of the
        /// second folder. On stop, the method returns and size keeps the partial total.
        /// </summary>
        private void AddFolder(DirectoryInfo folder)
        {
            foreach (FileInfo file in folder.GetFiles())
            {
                if (stopped) return;
                size += file.Length;
                if (++counted % progressNotifyInterval == 0 && ProgressChanged != null)
                    ProgressChanged(this, EventArgs.Empty);
            }
            foreach (DirectoryInfo subFolder in folder.GetDirectories())
            {
                if (stopped) return;
                AddFolder(subFolder);
            }
        }
    }
}
