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
        /// Job 3, as the properties dialog saves a change: a folder is renamed and its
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
        /// Job 5: a subfolder with no list of its own shows the home folder's permissions, and its
        /// permission details list the deciding entries with the upper folder's ID (shown as
        /// inherited); once the folder has a list of its own, that list decides.
        /// </summary>
        [Fact]
        public void PermissionsOfASubfolderComeFromTheDecidingList()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                NORSALIOFolderData reports = service.CreateFolder(signedIn.Home.FolderID, "Reports");
                NORSALIOPermissionListItemData[] inherited = service.GetFolderPermissionList(reports.FolderID);

                Assert.Equal("Full Control", PropertiesFormatUtils.FormatPermissions(THRUFolder.FromData(service.GetFolder(reports.FolderID))));
                Assert.Equal(new[] { signedIn.Home.FolderID }, inherited.Select(p => p.FolderID));
                Assert.Equal(-1, inherited[0].UserGroupID);

                inherited[0].FolderID = reports.FolderID;
                inherited[0].Permission = (int)(NORSALIOPermissions.SHOW | NORSALIOPermissions.READ | NORSALIOPermissions.MANAGE);
                SetPermissions(signedIn, reports.FolderID, inherited);

                Assert.Equal("Show | Read | Manage", PropertiesFormatUtils.FormatPermissions(THRUFolder.FromData(service.GetFolder(reports.FolderID))));
                Assert.Equal(new[] { reports.FolderID }, service.GetFolderPermissionList(reports.FolderID).Select(p => p.FolderID));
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
