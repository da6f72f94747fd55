using System.Linq;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager.Explorer.GUIControllers.Operations;
using NORSALIO.TransferManager.Explorer.GUIControllers.Properties;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// The explorer's operations on the server stand-in, through the classes its dialogs call.
    /// </summary>
    public class ExplorerOperationsTests
    {
        /// <summary>
        /// As the properties dialog saves a change: a folder is renamed and its
        /// description changed on the server.
        /// </summary>
        [Fact]
        public void FolderIsRenamedAndDescribed()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                THRUFolder reports = THRUFolder.FromData(service.CreateFolder(signedIn.Home.FolderID, "Reports"));

                new FileFolderRenamer(service).Rename(reports, "Reports 2026");
                new DescriptionChanger(service).Change(reports, "Q1 and Q2");

                Assert.Equal("Reports 2026", service.GetFolder(reports.Data.FolderID).Name);
                Assert.Equal("Q1 and Q2", service.GetFolderMetadata(reports.Data.FolderID).First(m => m.Name == "Description").Data);
            }
        }

        /// <summary>
        /// The server refuses a name the folder already holds; the renamer turns the SOAP fault
        /// into its own "already exists" message.
        /// </summary>
        [Fact]
        public void RenameToATakenNameGivesTheRenamersOwnMessage()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                service.CreateFolder(signedIn.Home.FolderID, "Reports");
                THRUFolder drafts = THRUFolder.FromData(service.CreateFolder(signedIn.Home.FolderID, "Drafts"));

                RenameException refused = Assert.Throws<RenameException>(() => new FileFolderRenamer(service).Rename(drafts, "Reports"));
                Assert.Equal(RenameFailReason.NAME_IS_NOT_UNIQUE, refused.FailReason);
                Assert.Contains("already exists", refused.Message);
            }
        }

        /// <summary>
        /// As the properties dialog shows a folder's permissions: full permissions as
        /// "Full Control", others by name in their order.
        /// </summary>
        [Fact]
        public void PermissionsOfAFolderAreShownByName()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                NORSALIOFolderData reports = service.CreateFolder(signedIn.Home.FolderID, "Reports");
                Assert.Equal("Full Control", PropertiesFormatUtils.FormatPermissions(THRUFolder.FromData(service.GetFolder(reports.FolderID))));

                NORSALIOPermissionListItemData own = service.GetFolderPermissionList(reports.FolderID)[0];
                own.FolderID = reports.FolderID;
                own.Permission = (int)(NORSALIOPermissions.MANAGE | NORSALIOPermissions.SHOW | NORSALIOPermissions.READ);
                SetPermissions(signedIn, reports.FolderID, new[] { own });

                Assert.Equal("Show | Read | Manage", PropertiesFormatUtils.FormatPermissions(THRUFolder.FromData(service.GetFolder(reports.FolderID))));
            }
        }

        /// <summary>As an administrator changes a folder's permissions on the server.</summary>
        private static void SetPermissions(SignedInService signedIn, int folderId, NORSALIOPermissionListItemData[] list)
        {
            NORSALIOService admin = new NORSALIOService { Url = "http://" + signedIn.Server + "/WS3/NORSALIOService.asmx" };
            admin.SetFolderPermissionList(admin.Open(LocalServer.User, LocalServer.Password, 1).SessionID, folderId, list);
        }
    }
}
