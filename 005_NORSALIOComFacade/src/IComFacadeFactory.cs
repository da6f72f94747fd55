/*
 * COM entry point that hands out the facade's services: attachments processors, looked up or
 * removed by id, the sender, notifier, queue sync, configuration repository, server features and
 * options dialog controller, plus a Shutdown call.
 */
using System;
using System.Runtime.InteropServices;

using NORSALIO.Config;
using NORSALIO.ComFacade.Config;
using NORSALIO.Config.GUI;

namespace NORSALIO.ComFacade {
	[Guid("299B9D69-A605-422a-BD13-5E2CF72236D3")]
	public interface IComFacadeFactory {
		IAttachmentsProcessor GetAttachmentsProcessor();
		IAttachmentsProcessor GetAttachmentsProcessorById(string id);
		void RemoveAttachmentsProcessorWithId(string id);
		IDistributionSender GetDistributionSender();
		IDistributionNotifier GetDistributionNotifier();
		IConfigurationRepository GetConfigurationRepository();
		IComServerFeatures GetComServerFeatures();
		void Shutdown();
		IDistributionQueueSync GetDistributionQueueSync();
		IOptionsDialogController GetOptionsDialogController();
	}
}
