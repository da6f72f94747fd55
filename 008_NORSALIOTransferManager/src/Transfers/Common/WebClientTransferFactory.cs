/*
 * Builds WebClientTransfer objects that all take their proxy settings from the configuration model
 * given to the constructor.
 */
using NORSALIO.Config;


namespace NORSALIO.TransferManager.Transfers.Common
{
	public class WebClientTransferFactory : IWebClientTransferFactory
	{
		public WebClientTransferFactory(IConfigurationModel model)
		{
			this.model = model;
		}


		#region IWebClientTransferFactory Members

		public WebClientTransfer CreateTransfer()
		{
			return new WebClientTransfer(model.ProxyConfig);
		}

		#endregion

		private IConfigurationModel model;
	}
}
