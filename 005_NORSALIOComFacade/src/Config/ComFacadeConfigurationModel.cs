using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Config;

namespace NORSALIO.ComFacade.Config {
	/// <summary>
	/// Settings of the COM facade: the common settings plus the default expiration. Defaults come
	/// from DefaultConfigValueAttribute.
	/// </summary>
	public class ComFacadeSettings : ConfigurationModel {
		public const int DEFAULT_EXPIRATION_INTERVAL = 7;

		private int expirationInterval = DEFAULT_EXPIRATION_INTERVAL;

		[DefaultConfigValue(DEFAULT_EXPIRATION_INTERVAL)]
		public int DefaultExpirationInterval {
			get { return expirationInterval; }
			set { expirationInterval = value; }
		}
	}

	/// <summary>
	/// Edits are made on this instance and innerModel holds the last applied state; ApplyChanges
	/// copies this into innerModel and raises change events for the differences, DiscardChanges
	/// copies innerModel back.
	/// </summary>
	public class ComFacadeConfigurationModel : ComFacadeSettings, IComFacadeConfigurationModel {
		private readonly ComFacadeSettings innerModel = new ComFacadeSettings();
		private readonly PropertiesUtil util = new PropertiesUtil();

		public void ApplyChanges() {
			Dictionary<string, Pair<object, object>> diff = util.CopyProperties(this, innerModel);
			FireParameterChanged(diff);
		}

		public void DiscardChanges() {
			util.CopyProperties(innerModel, this);
		}


		string IWritableConfigurationModel.TicketServerUrl {
			set { base.TicketServerUrl = value; }
		}
	}

	/// <summary>
	/// Maps the facade's own properties to registry value names under the client key.
	/// </summary>
	public class ComFacadeRegistryPropertiesMap : RegistryPropertiesMap {
		public ComFacadeRegistryPropertiesMap() {
			AssociatePropertyWithKey("DefaultExpirationInterval", new PropertyKey("", "DefaultExpirationInterval"));
		}
	}
}
