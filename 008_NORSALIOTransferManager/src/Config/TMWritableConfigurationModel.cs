/*
 * Provides an editable copy of a TMConfigurationModel. The constructor that takes a model copies
 * that model's properties into this object. ApplyChanges copies them back and fires the change
 * notification with the changed pairs, and DiscardChanges copies from the wrapped model again.
 * Event subscriptions are forwarded to the wrapped model.
 */
using NORSALIO.Common;
using NORSALIO.Config;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Config
{

	public class TMWritableConfigurationModel: TMConfigurationModel, ITMWritableConfigurationModel
	{
		private TMConfigurationModel model;
		private PropertiesUtil util;

		/// <summary>
		/// Wraps a fresh model and copies nothing, so this object keeps its own field values.
		/// </summary>
		public TMWritableConfigurationModel()
		{
			this.model = new TMConfigurationModel();
			this.util = new PropertiesUtil();
		}

		public TMWritableConfigurationModel(TMConfigurationModel model)
		{
			this.model = model;
			this.util = new PropertiesUtil();
			util.CopyProperties(model, this);
		}

		public void ApplyChanges()
		{
			// Copying happens before the notification, so listeners see the new values when they
			// run.
			System.Collections.Generic.Dictionary<string, CollectionUtils.Pair<object,object>> changedParams = util.CopyProperties(this, model);
			model.FireParameterChanged(changedParams);
		}

		public void DiscardChanges()
		{
			util.CopyProperties(model, this);
		}

		#region complicated interface part - ignorable for adapters

		/// <summary>
		/// Subscribers attach to the wrapped model, so they receive the notification raised in
		/// ApplyChanges.
		/// </summary>
		event ConfigurationUpdatedHandler IConfigurationModel.OnConfigurationUpdated {
			add { model.OnConfigurationUpdated += value; }
			remove { model.OnConfigurationUpdated -= value; }
		}

		ProxyConfig ITMWritableConfigurationModel.ProxyConfig {
			get { return base.ProxyConfig; }
			set { base.ProxyConfig = value; }
		}

		string IWritableConfigurationModel.TicketServerUrl	{
			set { base.TicketServerUrl = value; }
		}
		#endregion

	}
}
