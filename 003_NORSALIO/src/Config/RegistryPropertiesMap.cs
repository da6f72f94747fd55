/*
 * Maps model property names to the PropertyKey each is stored under; SaveLoadModel looks
 * properties up here by name and skips any that are absent.
 */
using System.Collections;

namespace NORSALIO.Config
{
	public class RegistryPropertiesMap : IPropertiesMap
    {
        private IDictionary map = new Hashtable();

		public RegistryPropertiesMap() {
            // The strings must match the configuration model's property names exactly, since
            // lookup uses PropertyInfo.Name.
            AssociatePropertyWithKey("ProxyConfig", new PropertyKey(@"Connections", ""));
            AssociatePropertyWithKey("ConnectionParametersNotEditable", new PropertyKey(string.Empty, "DisableCPEdit"));
            AssociatePropertyWithKey("AuthenticationMode", new PropertyKey(string.Empty, "AuthMode"));
            AssociatePropertyWithKey("TicketServerUrl", new PropertyKey(@"Connections", @"TicketServerUrl"));
            // outlook helpers related
            AssociatePropertyWithKey("OutboxFolderPath", new PropertyKey(@"", "CustomOutboxFolderPath") );
            AssociatePropertyWithKey("IsCustomOutbox", new PropertyKey(@"", "CustomOutbox") );
        }

        #region ILocalRegistryItemNames Members

        public void AssociatePropertyWithKey(string propertyName, PropertyKey key) {
            // Hashtable.Add throws ArgumentException when the name is already mapped, so each
            // property can be associated only once.
            map.Add(propertyName, key);
        }

        public IDictionary GetMap() {
            // Returns the live table, not a copy; changes made by callers affect later lookups.
            return map;
        }

        #endregion
    }
}
