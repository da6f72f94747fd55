/*
 * Tests how configuration is stored and read back. Each test works under its own random key in the
 * user's registry, and in the machine's registry when it needs an installation folder. Small
 * subclasses point the product's store, loader, writer and config-file updater at that key by
 * overwriting their key fields in the constructor. Dispose deletes both trees afterwards. One test
 * uses the product's real key instead, because it checks that the updater and loader agree on it;
 * it restores what it changed in its finally block.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NORSALIO.Common;
using NORSALIO.Config;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Core
{
    /// <summary>
    /// Settings go to the user's registry (Mono's emulation) under a key of the test's own, removed
    /// afterwards.
    /// </summary>
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a fresh GUID key and no
        /// leftovers from another test.
        /// </summary>
        private readonly string key = @"Software\NORSALIO.Tests\" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// Apply and Discard do nothing, so the model can go wherever a writable model is required
        /// without side effects.
        /// </summary>
        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

        /// <summary>
        /// Counts write notifications, so a test can check that one save notifies exactly once.
        /// </summary>
        private class Sync : IConfigSync
        {
            public int Written;
            public void NotifyConfigModelWritten() { Written++; }
        }

        /// <summary>
        /// Redirects server entries to key\Connections, so the default server and its parameters
        /// land under the test's key.
        /// </summary>
        private class Store : WinRegistryCPStore
        {
            public Store(string key) { connectionsKeyName = key + @"\Connections"; }
        }

        private class Loader : ConfigurationModelLoader
        {
            /// <summary>
            /// Setting targetRegKey after the base constructor makes the loader read from the
            /// test's key.
            /// </summary>
            public Loader(IPropertyStorerRegistry storers, IConfigurationModelUtil util, string key) : base(storers, util) { targetRegKey = key; }
        }

        private class Writer : ConfigurationModelWriter
        {
            /// <summary>
            /// Uses the same key as Loader, so what the writer saves is what the loader finds.
            /// </summary>
            public Writer(IPropertyStorerRegistry storers, IConfigurationModelUtil util, IConfigSync sync, string key) : base(storers, util, sync) { targetRegKey = key; }
        }

        private class FileUpdater : ConfigFileUpdater
        {
            /// <summary>
            /// The test writes InstallationPath under this same key in the machine's registry.
            /// </summary>
            public FileUpdater(IAppConfigStorage storage, string key) : base(storage)
            {
                mainRegistryKey = key;
                connectionsKey = key + @"\Connections";
            }
        }

        public void Dispose()
        {
            // Passing false means a missing tree is no error; most tests never create the
            // machine-side key.
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
        }

        /// <summary>
        /// THRU.config in the installation folder (HKLM) goes to the user's settings; a file that
        /// lacks values is written again from the settings.
        /// </summary>
        [Fact]
        public void ConfigFileGoesToTheSettingsAndAnIncompleteFileIsRewritten()
        {
            string dir = Path.Combine(Path.GetTempPath(), "norsalio-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, ConfigFileUpdater.FILE_NAME);
                File.WriteAllText(file, "[THRUConfiguration]\r\nTHRUServerUrl=files.example.org\r\nDisableCPEdit=true\r\n");
                Registry.LocalMachine.CreateSubKey(key).SetValue("InstallationPath", dir);
                IAppConfigStorage storage = new RegistryAppConfigStorage();
                FileUpdater updater = new FileUpdater(storage, key);

                updater.UpdateConfigFromFile();

                // The DefaultServer value is the server's key, which is its host name.
                Assert.Equal("files.example.org", storage.GetParam(new AppParam(key + @"\Connections", "DefaultServer"), ""));
                Assert.Equal("https://files.example.org/", storage.GetParam(new AppParam(key + @"\Connections\files.example.org", "ServerURL"), ""));
                Assert.Equal("True", storage.GetParam(new AppParam(key, "DisableCPEdit"), ""));
                string rewritten = File.ReadAllText(file);
                Assert.Contains("THRUServerUrl=https://files.example.org/", rewritten);
                Assert.Contains("DisableCPEdit=True", rewritten);
                // Once rewritten, the file no longer counts as updated.
                Assert.False(updater.ConfigFileUpdated(file));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A value of THRU.config reaches the programs' settings: the config updater and the
        /// programs' loader use one key.
        /// </summary>
        [Fact]
        public void ConfigFileValueReachesTheProgramsSettings()
        {
            string dir = Path.Combine(Path.GetTempPath(), "norsalio-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // This is the product's real key, so its existing InstallationPath is saved first and
            // put back in finally.
            RegistryKey machine = Registry.LocalMachine.CreateSubKey(RegistryConsts.NORSALIO_REGISTRY_KEY);
            object installation = machine.GetValue("InstallationPath");
            try
            {
                File.WriteAllText(Path.Combine(dir, ConfigFileUpdater.FILE_NAME), "[THRUConfiguration]\r\nDisableCPEdit=true\r\n");
                machine.SetValue("InstallationPath", dir);
                IAppConfigStorage storage = new RegistryAppConfigStorage();
                new ConfigFileUpdater(storage).UpdateConfigFromFile();

                Model model = new Model();
                new ConfigurationModelLoader(new WinRegistryPropertyStorerRegistry(storage),
                    new ConfigurationModelUtil(new PropertiesUtil(), new RegistryPropertiesMap())).LoadConfigurationModel(model);
                Assert.True(model.ConnectionParametersNotEditable);
            }
            finally
            {
                // The updater wrote DisableCPEdit to the user's real product key, so that value is
                // removed here.
                Registry.CurrentUser.OpenSubKey(RegistryConsts.NORSALIO_REGISTRY_KEY, true).DeleteValue("DisableCPEdit", false);
                if (installation == null) machine.DeleteValue("InstallationPath");
                else machine.SetValue("InstallationPath", installation);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The explorer's icon views, stored as numbers, load back as the views they were.</summary>
        [Fact]
        public void ExplorerIconViewsLoadBackAsSaved()
        {
            // The storer keeps the enum as a number; the loop checks that two different views
            // survive the round trip.
            IPropertyStorer storer = new ListViewViewPropertyStorer(new RegistryAppConfigStorage());
            PropertyKey viewMode = new PropertyKey("Explorer", "ViewMode", false);
            foreach (System.Windows.Forms.View view in new[] { System.Windows.Forms.View.SmallIcon, System.Windows.Forms.View.LargeIcon })
            {
                storer.Save(view, key, viewMode);
                Assert.Equal(view, storer.Load(key, viewMode));
            }
        }

        [Fact]
        public void ModelIsWrittenAndLoadedBackThroughTheStorers()
        {
            IAppConfigStorage storage = new RegistryAppConfigStorage();
            IPropertyStorerRegistry storers = new WinRegistryPropertyStorerRegistry(storage);
            IConfigurationModelUtil util = new ConfigurationModelUtil(new PropertiesUtil(), new RegistryPropertiesMap());
            Sync sync = new Sync();

            // Each value differs from a fresh model's, so the assertions below prove it was stored
            // rather than defaulted.
            Model saved = new Model();
            saved.AuthenticationMode = ThruAuthMode.SINGLE_SIGN_ON;
            saved.TicketServerUrl = "http://tickets.example.org/";
            saved.ConnectionParametersNotEditable = true;
            saved.ProxyConfig = new ProxyConfig(ProxyConfig.ProxyType.CONFIGURED_PROXY, "proxy.example.org", 8080, true, "bob", "pw");
            new Writer(storers, util, sync, key).SaveConfigurationModel(saved, storage);
            // A single SaveConfigurationModel call gives exactly one NotifyConfigModelWritten.
            Assert.Equal(1, sync.Written);

            Model loaded = new Model();
            new Loader(storers, util, key).LoadConfigurationModel(loaded);
            Assert.Equal(ThruAuthMode.SINGLE_SIGN_ON, loaded.AuthenticationMode);
            Assert.Equal("http://tickets.example.org/", loaded.TicketServerUrl);
            Assert.True(loaded.ConnectionParametersNotEditable);
            // This compares by equality, so every proxy field, user and password included, must
            // come back unchanged.
            Assert.Equal(saved.ProxyConfig, loaded.ProxyConfig);
            // Nothing stored for the outbox: its declared default applies.
            Assert.Equal("", loaded.OutboxFolderPath);
        }

        [Fact]
        public void DefaultServerParametersAreStoredAndFoundByTheNextRegistry()
        {
            Model model = new Model();
            Store store = new Store(key);
            // A second CPRegistry on the same store is built below, so the check depends on what
            // reached the registry and not on this instance's state.
            CPRegistry first = new CPRegistry(store, model, new ThruServerUrlRegistry());

            // No scheme given: https is assumed; the key is the server's name.
            ConnectionParameters cp = new ConnectionParameters("files.example.org", "alice", "secret");
            Assert.Equal("https://files.example.org", cp.ConnectionUrl);
            Assert.Equal("https://files.example.org/WS3/NORSALIOService.asmx", cp.WebServiceUrl);
            first.UpdateConnectionParameters(ServerKeys.Default, cp);

            // A fresh registry over the same store must read the default server back from the
            // stored parameters.
            CPRegistry next = new CPRegistry(store, model, new ThruServerUrlRegistry());
            Assert.Equal(cp, next.GetDefaultCP());
            // ServerKey.Test builds a key from the host name alone, and that key matches the
            // stored default.
            Assert.True(next.IsDefault(ServerKey.Test("files.example.org")));
            // A password change alone is no login change.
            Assert.False(new ConnectionParameters("https://files.example.org", "alice", "new").LoginDataChanged(cp));
        }
    }
}
