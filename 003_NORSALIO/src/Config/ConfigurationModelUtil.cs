/*
 * Shared traversal behind both loading and saving: for each public property of the model's runtime
 * type it finds a storer for the property type and a key in the properties map, and hands both to
 * the supplied delegate, which decides whether the value is read or written.
 */
using System.Collections;
using System.Reflection;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config {
    public class ConfigurationModelUtil : IConfigurationModelUtil {
        private IPropertiesUtil propUtil;
        private IPropertiesMap propMap;

        public ConfigurationModelUtil(IPropertiesUtil propUtil, IPropertiesMap propMap) {
            this.propUtil = propUtil;
            this.propMap = propMap;
        }

        #region IConfigurationModelUtil Members

        public void SaveLoadModel(IConfigurationModel model, SaveLoadDelegate saveLoadDelegate, IPropertyStorerRegistry storerRegistry, string targetKey) {
            foreach(PropertyInfo info in propUtil.GetPublicProperties(model.GetType()))  {
                IPropertyStorer storer = storerRegistry.GetStorer(info.PropertyType);

                IDictionary map = propMap.GetMap();
                // Properties with no storer for their type or no map entry are skipped silently;
                // the map lookup yields null for names it does not hold.
                if(storer != null && map[info.Name] != null) {
                    saveLoadDelegate(storer, info, model, (PropertyKey)map[info.Name], targetKey);
                }
            }
        }

        #endregion
    }
}
