/*
 * Keeps configuration in step between this process and a peer registered under the same remoting
 * name. When this side's model is written, NotifyConfigModelWritten looks up the remote listener
 * through the locator and, on a background thread, tells it the configuration changed. The peer's
 * OnConfigChanged then reloads its model from storage and refreshes the connection-parameter
 * registry. The loading and synchronizing flags stop a reload from sending another notification
 * back. Incoming remote calls land on the static ConfigSyncRemotingSingleton, which forwards them
 * to the instance given to Startup until Dispose clears it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using NORSALIO;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Remoting;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Config {
    public class ConfigSync : MarshalByRefObject, IConfigSync, IConfigSyncListener, IDisposable {
        private IConfigurationModelLoader loader;
        private IWritableConfigurationModel confModel;
        private ICPRegistry cpRegistry;
        private IRemoteObjectLocator locator;
        private ISynchronizeInvoke invoker;
        private IUserMessage userMessage;
        private string remoteName = "ConfigSync";

        private bool loading = false;
        private bool synchronizing = false;

        public ConfigSync(IConfigurationModelLoader loader, IWritableConfigurationModel confModel, 
            ICPRegistry cpRegistry, IRemoteObjectLocator locator, ISynchronizeInvoke invoker, IUserMessage userMessage) {
            this.loader = loader;
            this.confModel = confModel;
            this.cpRegistry = cpRegistry;
            this.locator = locator;
            this.invoker = invoker;
            this.userMessage = userMessage;

            // Registering in the constructor lets the object receive remote OnConfigChanged calls
            // as soon as it exists; a later instance's Startup replaces this one as the forwarding
            // target.
            ConfigSyncRemotingSingleton.Startup(this, remoteName);
        }

        #region IConfigSync Members

        public void OnConfigChanged() {
            // Set before the reload is handed to the invoker and cleared in the finally even if
            // loading throws, so any NotifyConfigModelWritten made during the reload sends nothing
            // to the peer.
            loading = true;
            Call.Using(invoker).Async(delegate {
                try {
                    loader.LoadConfigurationModel(confModel);
                    cpRegistry.ReloadFromStore();
                } finally {
                    loading = false;
                }
            });
        }

        #endregion

        #region IConfigSyncListener Members

        public void NotifyConfigModelWritten() {
            // Both flags must be false: a write caused by a reload, or one made while a
            // notification is still in flight, is not forwarded.
            if(!loading && !synchronizing) {
                synchronizing = true;
                IConfigSyncListener sync = locator.GetObject<IConfigSyncListener>(remoteName);
                // NOTE: cannot use Call because of possible hysteresis (ping-pong)
                StartIn.Background(delegate {
                    try {
                        // A RemotingException, for example when no peer is listening, is
                        // swallowed; other exception types are not caught here.
                        sync.OnConfigChanged();
                    } catch(RemotingException) {
                        // nothing special here, the GUI app occupying this node may not work at the moment
                    } finally {
                        // Cleared even on failure so the next write can notify again.
                        synchronizing = false;
                    }                
                }, userMessage);
            }
        }
        public void Dispose() {
            // Remote calls that reach the singleton after this are ignored.
            ConfigSyncRemotingSingleton.Shutdown();
        }

        #endregion
    }

    /// <summary>
    /// Static instance allowed only, since a remote object cannot have a parametrized constructor
    /// </summary>
    class ConfigSyncRemotingSingleton: MarshalByRefObject, IConfigSyncListener {
        static IConfigSyncListener sync;
        public static void Startup(IConfigSyncListener instance, string remoteName) {
            sync = instance;
            RemotingHelper.RegisterService<ConfigSyncRemotingSingleton>(remoteName);
        }
        public static void Shutdown() {
            sync = null;
        }
        #region IConfigSyncListener Members

        public void OnConfigChanged() {
            if(sync != null)
                sync.OnConfigChanged();
        }

        #endregion
    }
}
