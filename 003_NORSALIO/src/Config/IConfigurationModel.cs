using System.Collections.Generic;
using NORSALIO.WS;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config {
    /// <summary>
    /// Tells which properties changed: name → (old value, new value).
    /// </summary>
    public delegate void ConfigurationUpdatedHandler(IConfigurationModel model, Dictionary<string, Pair<object, object>> changes);

    /// <summary>
    /// The settings every program shares; read only.
    /// </summary>
    public interface IConfigurationModel {
        bool ConnectionParametersNotEditable { get; }

        ThruAuthMode AuthenticationMode { get; }

        ProxyConfig ProxyConfig { get; }

        string TicketServerUrl { get; }

        string OutboxFolderPath { get; }

        bool IsCustomOutbox { get; }

        event ConfigurationUpdatedHandler OnConfigurationUpdated;
    }

    /// <summary>
    /// An editable copy of the model: edits stay local until ApplyChanges.
    /// </summary>
    public interface IWritableConfigurationModel : IConfigurationModel {
        new string TicketServerUrl { set; }

        new ProxyConfig ProxyConfig { get; set; }

        new string OutboxFolderPath { get; set; }

        new bool IsCustomOutbox { get; set; }

        void ApplyChanges();

        void DiscardChanges();
    }
}
