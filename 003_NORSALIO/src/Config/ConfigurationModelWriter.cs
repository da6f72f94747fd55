/*
 * Persists the configuration model and tells the sync peer about it. Once AttachToModel subscribes
 * to the model's update event, every update saves all mapped properties through SaveLoadModel with
 * SaveValue and then calls NotifyConfigModelWritten, so the peer is told only after the storers
 * have written.
 */
using System.Collections.Generic;
using System.Reflection;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using System.Diagnostics;

namespace NORSALIO.Config {
    public class ConfigurationModelWriter : IConfigurationModelWriter {
        private IAppConfigStorage storage;
        private IPropertyStorerRegistry storerRegistry;
        private IConfigurationModelUtil cmUtil;
        private IConfigSync sync;
        protected string targetRegKey = @"Software\THRU\Client";

        public ConfigurationModelWriter(IPropertyStorerRegistry storerRegistry, IConfigurationModelUtil cmUtil, IConfigSync sync) {
            this.storerRegistry = storerRegistry;
            this.cmUtil = cmUtil;
            this.sync = sync;
        }

        #region IConfigurationModelWriter Members

        public void AttachToModel(IConfigurationModel model, IAppConfigStorage configStorage) {
            Debug.Assert(model != null && configStorage != null);
            this.storage = configStorage;
            // Each call adds another subscription; attaching the same model twice saves it twice
            // per update.
            model.OnConfigurationUpdated += new ConfigurationUpdatedHandler(OnConfigurationUpdated);
        }

        public void SaveConfigurationModel(IConfigurationModel model, IAppConfigStorage configStorage) {
            Debug.Assert(model != null && configStorage != null);
            cmUtil.SaveLoadModel(model, new SaveLoadDelegate(SaveValue), storerRegistry, targetRegKey);
            // Comes after all values are saved, so a peer reloading on this notification reads the
            // new values.
            sync.NotifyConfigModelWritten();
        }

        #endregion

        private void SaveValue(IPropertyStorer storer, PropertyInfo info, IConfigurationModel model, PropertyKey regKey, string targetRegKey) {
            // Writes the property's current value under the mapped key below the given target key.
            storer.Save(info.GetValue(model, null), targetRegKey, regKey);
        }

        private void OnConfigurationUpdated(IConfigurationModel model, Dictionary<string, Pair<object, object>> changes) {
            // The changes dictionary is not consulted; every mapped property is rewritten.
            SaveConfigurationModel(model, this.storage);
        }
    }
}
