/*
 * Fills a writable configuration model from storage: SaveLoadModel walks the mapped properties and
 * calls LoadValue for each, which reads the stored value or falls back to the property's
 * DefaultConfigValue, and ApplyChanges is called once on the model afterward.
 */
using System.Reflection;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config {
	public class ConfigurationModelLoader : IConfigurationModelLoader {
        private IPropertyStorerRegistry storerRegistry;
        private IConfigurationModelUtil cmUtil;
        /// <summary>
        /// Base key passed with every property lookup; protected so a subclass can point at another
        /// key.
        /// </summary>
        protected string targetRegKey = @"Software\THRU\Client";

        public ConfigurationModelLoader(IPropertyStorerRegistry storerRegistry, IConfigurationModelUtil cmUtil) {
            this.storerRegistry = storerRegistry;
            this.cmUtil = cmUtil;
        }

        #region IConfigurationModelLoader Members

        public void LoadConfigurationModel(IWritableConfigurationModel model) {
            cmUtil.SaveLoadModel(model, new SaveLoadDelegate(LoadValue), storerRegistry, targetRegKey);
            // Runs only after every mapped property has been set.
            model.ApplyChanges();
        }

        #endregion

        private void LoadValue(IPropertyStorer storer, PropertyInfo info, IConfigurationModel model, PropertyKey propertyKey, string targetRegKey)
        {
            object storedValue = storer.Load(targetRegKey, propertyKey);
            if (storedValue == null) {
                foreach(object attr in info.GetCustomAttributes(true)) {
                    DefaultConfigValueAttribute val = attr as DefaultConfigValueAttribute;
                    if(val != null)
                        storedValue = val.Value;
                }
            }
            info.SetValue(model, storedValue, null);
        }
    }
}
