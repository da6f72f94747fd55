/*
 * Sends model entries to the Outlook add-in as a new distribution. It starts the add-in through
 * the add-in utility, converts the entries to attachments and passes them with the actual default
 * server. AddinNotLoadedException reaches the caller. Other failures are logged and shown to the
 * user instead of thrown.
 */
using System;
using System.Diagnostics;

namespace NORSALIO.TransferManager.Explorer.Utils
{
	using NORSALIO.Browser.Model;
	using NORSALIO.Common;
	using NORSALIO.Common.Distribution;
	using NORSALIO.Common.Exceptions;
	using NORSALIO.WS;

	using log4net;

	public class SendThruUtil : ISendThruUtil
	{
		private IOutlookAddinUtil addinUtil;
		private ICPRegistry cpRegistry;
		private IUserMessage userMessage;
		private ILog log = LogManager.GetLogger(typeof(SendThruUtil));

		public SendThruUtil(IOutlookAddinUtil addinUtil, ICPRegistry cpRegistry, IUserMessage userMessage)
		{
			this.addinUtil = addinUtil;
			this.cpRegistry = cpRegistry;
			this.userMessage = userMessage;
		}

		public void SendTHRU(System.Collections.Generic.IList<IModelEntry> data)
		{
			// Null is rejected, and an empty list returns before Outlook is started.
			if (data == null) throw new ArgumentException();
			if (data.Count == 0)
			{
				// nothing to do with zero entries
				return;
			}
			try
			{
				IAddin addin = addinUtil.StartAddin();
				switch (addin.State)
				{
					case AddinState.NOT_LOADED:
					case AddinState.FAILED_TO_START:
						// Thrown here and rethrown by the first catch, so callers see it rather
						// than a user message.
						throw new AddinNotLoadedException();
					case AddinState.STARTED:
						DoSendTHRU(data, addin);
						break;
					default:
						// Any other state, such as STARTING, only asserts in debug builds, and
						// nothing is sent.
						Debug.Fail("Invalid addin state after StartAddin:" + addin);
						break;
				}
			}
			catch (AddinNotLoadedException)
			{
				throw;
			}
			catch (Exception ex)
			{
				log.Error("SendThru exception", ex);
				userMessage.ShowError(ex);
			}
		}

		private void DoSendTHRU(System.Collections.Generic.IList<IModelEntry> data, IAddin addin)
		{
			System.Collections.Generic.List<IAttachment> attachments = AttachmentsCreator.Create(data);
			// The server is looked up from the registry's Default key on each send.
			IServerKey server = cpRegistry.GetActualServer(ServerKeys.Default);
			try
			{
				addin.CreateNewDistribution(attachments, server);
			}
			catch (Exception ex)
			{
				// Errors from the add-in call are shown here without being logged, so the outer
				// catch never sees them.
				userMessage.ShowError(ex);
			}
		}
	}
}
