using System;
using System.IO;
using System.Windows.Forms;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.TransferManager.Explorer.Utils;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.TransferManager.Transfers.Upload.Service;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>The rules the upload and download jobs rest on.</summary>
    public class TransferRulesTests
    {
        /// <summary>The rule a too big file meets: over the core's limit it is refused before anything is sent.</summary>
        [Fact]
        public void UploadRefusesAFileOverTheLimitBeforeSending()
        {
            UploadService upload = new UploadService(ServerKeys.Default, 1, "big.bin", null, null, null, null);
            Assert.Throws<FileTooBigToUploadException>(() => upload.Start(NORSALIO.Common.TransferConsts.MAX_FILE_FIZE + 1));
        }

        /// <summary>The name an upload sends is the local file's short name, whichever separator the path uses.</summary>
        [Fact]
        public void ShortNameIsTakenAfterEitherSeparator()
        {
            Assert.Equal("a.txt", TransferUtils.ExtractShortName(Path.Combine(Path.GetTempPath(), "a.txt")));
            Assert.Equal("b.txt", TransferUtils.ExtractShortName(@"C:\docs\b.txt"));
        }

        /// <summary>
        /// A drop from outside is taken for upload only on a folder the user may create in, and
        /// never when a whole drive (a root) is among the dropped paths.
        /// </summary>
        [Fact]
        public void DropIsAcceptedOnlyWhereUploadIsPossible()
        {
            DragNDropHandler handler = new DragNDropHandler(null, null);
            THRUFolder writable = THRUFolder.FromData(new NORSALIOFolderData { FolderID = 5, ParentFolderID = 4, Name = "docs", EffectivePermission = (int)NORSALIOPermissions.CREATE });
            THRUFolder readOnly = THRUFolder.FromData(new NORSALIOFolderData { FolderID = 6, ParentFolderID = 4, Name = "seen", EffectivePermission = (int)NORSALIOPermissions.READ });
            string file = Path.Combine(Path.GetTempPath(), "a.txt");

            Assert.Equal(DragDropEffects.Copy, handler.ContinueDrag(writable, Dropping(file)).Effect);
            Assert.False(handler.ContinueDrag(readOnly, Dropping(file)).AllowDragNDrop);
            Assert.False(handler.ContinueDrag(writable, Dropping(file, Path.GetPathRoot(file))).AllowDragNDrop);
        }

        private static DragEventArgs Dropping(params string[] paths)
        {
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
        }

        /// <summary>
        /// A downloaded file whose name is taken gets the next number above the highest one
        /// already used beside it, folders included.
        /// </summary>
        [Fact]
        public void DuplicateDownloadGetsTheNextFreeNumber()
        {
            DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tm-renamer-" + Guid.NewGuid().ToString("N")));
            try
            {
                File.WriteAllText(Path.Combine(dir.FullName, "report.txt"), "");
                File.WriteAllText(Path.Combine(dir.FullName, "report[1].txt"), "");
                dir.CreateSubdirectory("report[4].txt");
                string free = Path.Combine(dir.FullName, "other.txt");
                // Braces in the name are taken as they are, not as a pattern.
                File.WriteAllText(Path.Combine(dir.FullName, "plan{1}.txt"), "");
                File.WriteAllText(Path.Combine(dir.FullName, "plan{1}[1].txt"), "");
                Assert.Equal(Path.Combine(dir.FullName, "plan{1}[2].txt"), new DuplicateFileRenamer(new FileRenamerInfo(Path.Combine(dir.FullName, "plan{1}.txt"))).GetNewName());

                Assert.Equal(Path.Combine(dir.FullName, "report[5].txt"), new DuplicateFileRenamer(new FileRenamerInfo(Path.Combine(dir.FullName, "report.txt"))).GetNewName());
                Assert.Equal(free, new DuplicateFileRenamer(new FileRenamerInfo(free)).GetNewName());
            }
            finally
            {
                dir.Delete(true);
            }
        }
    }
}
