using System;
using NORSALIO.TransferManager.Config;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Takes the server URL and session of a transfer from the server's session data (logging in
	/// when needed), and the overwrite choice from the upload settings.
	/// </summary>
	public class TransferParametersObtainer : ITransferParametersObtainer
	{
		private readonly IFTHWebServiceFactory serviceFactory;
		private readonly ITMConfigurationModel config;

		public TransferParametersObtainer(IFTHWebServiceFactory serviceFactory, ITMConfigurationModel config)
		{
			this.serviceFactory = serviceFactory;
			this.config = config;
		}

		public string GetServerUrl(IServerKey server)
		{
			return serviceFactory.CreateWebService(server).GetSessionData().ThruServerUrl;
		}

		public Guid GetSessionGuid(IServerKey server)
		{
			return serviceFactory.CreateWebService(server).GetSessionData().SessionID;
		}

		public bool OverrideExistingItems
		{
			get { return config.OverrideExistingFilesOnUpload; }
		}
	}
}
