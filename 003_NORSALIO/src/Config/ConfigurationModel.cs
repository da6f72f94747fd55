/*
 * Abstract base for the client configuration: get/set properties for connection, proxy, ticket
 * server and outbox settings, some carrying DefaultConfigValue attributes that the loader applies
 * when storage holds nothing for them. FireParameterChanged raises the update event with a
 * dictionary of changes keyed by string, and ConfigurationModelWriter subscribes to that event to
 * save the whole model on each raise.
 */
using System.Collections.Generic;
using System;
using NORSALIO;
using NORSALIO.WS;
using System.Runtime.CompilerServices;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config {

    public abstract class ConfigurationModel : IConfigurationModel {
        private ThruAuthMode authenticationMode;
        /// <summary>
        /// Starts as an empty ProxyConfig (system default mode, port 3128), so the getter returns
        /// null only if a caller sets null.
        /// </summary>
        private ProxyConfig proxyConfig = ProxyConfig.Empty();
        private string ticketServerUrl;

        private bool connectionParametersNotEditable;

        private string outboxFolderPath;

        private bool isCustomOutbox;

        #region Category("NORSALIO", "Connections")

        /// <summary>
        /// Applied by the loader when no value is stored for this property.
        /// </summary>
        [DefaultConfigValue(false)]
        public bool ConnectionParametersNotEditable {
            get { return connectionParametersNotEditable; }
            set { connectionParametersNotEditable = value; }
        }

        public ThruAuthMode AuthenticationMode {
            get { return authenticationMode; }
            set { authenticationMode = value; }
        }

        public ProxyConfig ProxyConfig {
            get { return proxyConfig; }
            set { proxyConfig = value; }
        }

        [DefaultConfigValue("http://")]
        public string TicketServerUrl {
            get { return ticketServerUrl; }
            set { ticketServerUrl = value; }
        }
        #endregion

        #region Category("NORSALIO", "Outbox")
        [DefaultConfigValue("")]
        public string OutboxFolderPath {
            get { return outboxFolderPath; }
            set { outboxFolderPath = value; }
        }

        [DefaultConfigValue(false)]
        public bool IsCustomOutbox {
            get { return isCustomOutbox; }
            set { isCustomOutbox = value; }
        }
        #endregion

        /// <summary>
        /// The add and remove accessors are synchronized, but FireParameterChanged reads
        /// configurationUpdated without taking the lock.
        /// </summary>
        private ConfigurationUpdatedHandler configurationUpdated = null;
        /// <summary>
        /// Synchronized accessors lock on the instance, so handlers added and removed from
        /// different threads are not lost.
        /// </summary>
        public event ConfigurationUpdatedHandler OnConfigurationUpdated {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                configurationUpdated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]                
            remove { 
                configurationUpdated -= value;
            }
        }

        public void FireParameterChanged(Dictionary<String, Pair<object, object>> changes) {
            // Does nothing when no handler is subscribed; handlers run synchronously on the
            // caller's thread in subscription order.
            if (configurationUpdated != null) configurationUpdated(this, changes);
        }
    }
}
