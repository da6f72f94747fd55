/*
 * Gathers the details of one attachment, shows them in a dialog, and keeps the dialog's size up to
 * date while the size is counted. ShowAttachmentDetails resolves the server once, then fills an
 * AttachmentInfo with path, name, icon, size, location and server name before calling Show. Remote
 * attachments get their path from a web service on that server, and local ones use their own Path.
 * The size comes from the injected calculator through the attachment's Accept. Each
 * ProgressChanged from the calculator pushes its current Size to the dialog, and the calculator is
 * stopped once Show returns.
 */
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Common.Distribution
{
    public class AttachmentDetails : IAttachmentDetails
    {
        private AttachmentIconExtractorFactory iconsFactory = new AttachmentIconExtractorFactory();
        private ICPRegistry cpRegistry;
        private IFTHWebServiceFactory serviceFactory;
        private IServerKey server;
        private IAttachmentDetailsDialog detailsDialog;
        private IAttachmentSizeCalculator sizeCalculator;

        public AttachmentDetails(ICPRegistry cpRegistry, IFTHWebServiceFactory serviceFactory,
                                 IAttachmentSizeCalculator sizeCalculator, IAttachmentDetailsDialog detailsDialog)
        {
            this.cpRegistry = cpRegistry;
            this.serviceFactory = serviceFactory;
            this.sizeCalculator = sizeCalculator;
            this.detailsDialog = detailsDialog;
            // Starts on the default key, which GetActualServer maps to a concrete server when
            // details are shown.
            Server = ServerKeys.Default;
            this.sizeCalculator.ProgressChanged += sizeCalculator_ProgressChanged;
        }

        public IServerKey Server
        {
            get { return server; }
            set { server = value; }
        }

        public void ShowAttachmentDetails(IAttachment attachment)
        {
            NORSALIOAssert.NotNull(attachment, "attachment");

            // Resolved once so that the path, size and server name all refer to the same server.
            IServerKey actualServer = GetActualServer();

            AttachmentInfo info = default(AttachmentInfo);
            info.path = GetPath(attachment, actualServer);
            info.name = attachment.Name;
            info.icon = GetIcon(attachment);
            // Holds whatever total the calculator has when Accept returns. Later progress events
            // update the dialog with newer totals.
            info.size = CalcSize(attachment, actualServer);
            info.location = GetLocation(attachment);
            info.serverUrl = GetServerUrl(info.location, actualServer);

            detailsDialog.Show(info);

            // Runs after Show returns and ends any size work still under way.
            sizeCalculator.Stop();
        }

        private Image GetIcon(IAttachment att)
        {
            // A new list is made on each call. The extractor adds the icon to it through the
            // adapter and returns that icon's index.
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.TransparentColor = Color.FromKnownColor(KnownColor.ButtonFace);
            DotNetImageList adapter = DotNetImageList.Adapt(imageList);
            IIconExtractor iconExtractor = iconsFactory.CreateExtractor(att, adapter);
            int iconIndex = iconExtractor.ExtractIcon();
            return imageList.Images[iconIndex];
        }

        private long CalcSize(IAttachment att, IServerKey actualServer)
        {
            sizeCalculator.Server = actualServer;
            // Accept dispatches to the Visit overload for the attachment's own type, so a local
            // attachment may still be counting when Size is read.
            att.Accept(sizeCalculator);
            return sizeCalculator.Size;
        }

        private static AttachmentLocation GetLocation(IAttachment att)
        {
            // Any type other than remote or local yields Undefined, and GetServerUrl then returns
            // null.
            if (att is RemoteAttachment)
            {
                return AttachmentLocation.ThruServer;
            } else if (att is LocalAttachment)
            {
                return AttachmentLocation.LocalWorkstation;
            } else return AttachmentLocation.Undefined;
        }

        private static string GetServerUrl(AttachmentLocation location, IServerKey actualServer)
        {
            if (location == AttachmentLocation.ThruServer)
            {
                return WsUrlUtils.GetServerName(actualServer.ToString());
            } else
            {
                return null;
            }
        }

        private string GetPath(IAttachment att, IServerKey actualServer)
        {
            // Stays null for an attachment that is neither remote nor local.
            string path = null;
            TypeSwitch.On(att)
                .Case<RemoteAttachment>(attachment => path = GetRemoteAttachmentPath(attachment, actualServer))
                .Case<LocalAttachment>(attachment => path = attachment.Path);
            return path;
        }

        private string GetRemoteAttachmentPath(RemoteAttachment attachment, IServerKey actualServer)
        {
            // Any type other than File is looked up as a folder path.
            if (attachment.Type == FileFolderType.File) return GetFilePath(actualServer, attachment.Id);
            else return GetFolderPath(actualServer, attachment.Id);
        }

        private IServerKey GetActualServer()
        {
            IServerKey actualServer = server;
            // Only a default key is looked up in the registry, and any other key is used as given.
            if (server.IsDefault) actualServer = cpRegistry.GetActualServer(server);
            return actualServer;
        }

        private string GetFilePath(IServerKey sourceServer, int fileId)
        {
            return GetWS(sourceServer).GetFilePath(fileId);
        }

        private string GetFolderPath(IServerKey sourceServer, int folderId)
        {
            return GetWS(sourceServer).GetFolderPath(folderId);
        }

        private IFTHWebService GetWS(IServerKey serverKey)
        {
            return serviceFactory.CreateWebServiceWithExceptions(serverKey);
        }

        private void sizeCalculator_ProgressChanged(object sender, System.EventArgs e)
        {
            // Can fire while the dialog is open and gives it the running total.
            detailsDialog.UpdateAttachmentSize(sizeCalculator.Size);
        }
    }
}
