using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NORSALIO.Config;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Config.GUI;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;
using Xunit;
using static NORSALIO.Tests.TransferManager.TransferWindowTests;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// A page of the options dialog, applied as the dialog's OK applies it (validate, save
    /// to the model, apply the changes), goes to the user's settings and the next transfer follows
    /// it. The dialog itself is modal: it is tried from the running program (README).
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class OptionsTests : IDisposable
    {
        private readonly string local = Path.Combine(Path.GetTempPath(), "tm-options-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void OverwriteChosenOnTheUploadPageIsSavedAndTheNextUploadOverwrites()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                string file = Write(Path.Combine(local, "report-" + Guid.NewGuid().ToString("N") + ".txt"));
                Upload(file);
                NORSALIOFileData first = ServerFile(Path.GetFileName(file));
                try
                {
                    Apply("radioButtonOverride");
                    Assert.Equal("True", Registry.CurrentUser.OpenSubKey(@"Software\THRU\Client\Explorer").GetValue("OverrideExistingFilesOnUpload"));

                    File.WriteAllText(file, "the second version");
                    Upload(file);
                    Assert.NotEqual(first.Size, ServerFile(Path.GetFileName(file)).Size);
                }
                finally
                {
                    Apply("radioButtonDontOverride");
                }
            });
        }

        /// <summary>
        /// Configure Proxy's choice, applied as OK applies it, is kept in the user's connection
        /// settings and comes back in a model loaded anew, as at the next start.
        /// </summary>
        [Fact]
        public void ProxyChoiceIsKeptForTheNextStart()
        {
            ITMWritableConfigurationModel model = (ITMWritableConfigurationModel)Context.GetObject("TMWritableConfigurationModel");
            ProxyConfig before = model.ProxyConfig;
            try
            {
                model.ProxyConfig = new ProxyConfig(ProxyConfig.ProxyType.DIRECT_CONNECTION, "", ProxyConfig.DEFAULT_PORT, false, "", "");
                model.ApplyChanges();
                Assert.Equal("2", Registry.CurrentUser.OpenSubKey(@"Software\THRU\Client\Connections").GetValue("ProxyMode"));
                TMWritableConfigurationModel next = new TMWritableConfigurationModel();
                ((IConfigurationModelLoader)Context.GetObject("ConfigurationModelLoader")).LoadConfigurationModel(next);
                Assert.Equal(ProxyConfig.ProxyType.DIRECT_CONNECTION, next.ProxyConfig.ServiceConnectionType);
            }
            finally
            {
                model.ProxyConfig = before;
                model.ApplyChanges();
            }
        }

        /// <summary>The upload page with one radio button chosen, applied as OK of the dialog applies it.</summary>
        private static void Apply(string choice)
        {
            ITMWritableConfigurationModel model = (ITMWritableConfigurationModel)Context.GetObject("TMWritableConfigurationModel");
            IOptionsPage page = (IOptionsPage)Context.GetObject("UploadOptionsPage");
            page.LoadFromModel(model);
            ((RadioButton)page.Page.Controls.Find(choice, true).Single()).Checked = true;
            string error = null;
            page.ValidateOptions((failed, message) => error = message);
            Assert.Null(error);
            page.SaveToModel(model);
            model.ApplyChanges();
        }

        /// <summary>
        /// Until the item completes: its last reports reach the window's thread, which the test
        /// runs, only while the test waits.
        /// </summary>
        private static void Upload(string file)
        {
            ITransferItem item = QueueUpload(file);
            Queue("UploadQueue").Start();
            Until(() => item.Status == TransferStatus.COMPLETED ? "" : null);
        }

        private static NORSALIOFileData ServerFile(string name)
        {
            IFTHWebService service = RunningTransferManager.Service;
            NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, Server.LocalServer.User);
            return service.GetFiles(home.FolderID, 0, 100).FirstOrDefault(f => f.Name == name);
        }

        public void Dispose()
        {
            if (Directory.Exists(local)) Directory.Delete(local, true);
        }
    }
}
