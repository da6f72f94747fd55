/*
 * Handles a distribution task that ended in error and decides how the failure is reported. A
 * create task is reported as an error without further checks when any of three things is true: an
 * attachment was not uploaded, the attachments are unavailable, or local attachments lack an
 * associated folder. Other creates, and all updates, go through HandleError, which inspects the
 * stored exception. Either way the task ends in DeleteDistribution, which notifies the listener
 * and sets the final status.
 */
using System;
using log4net;
using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Processing;
using NORSALIO.Common.Distribution;
using NORSALIO.WS.Exceptions.ServerExceptions;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	public class ErrorDistributionTaskVisitor : IDistributionVisitor
	{
		private static ILog log = LogManager.GetLogger(typeof(DistributionProcessor));

		private IDistributionListener distributionListener;
		private IServerChangeListener serverChangeListener;

		public ErrorDistributionTaskVisitor(IDistributionListener distributionListener, IServerChangeListener serverChangeListener)
		{
			this.distributionListener = distributionListener;
			this.serverChangeListener = serverChangeListener;
		}

		#region IDistributionTaskVisitor Members

		public void Visit(DistributionCreate create)
		{
			HandleCreateError(create);
		}

		public void Visit(DistributionUpdate update)
		{
			HandleError(update);
		}

		#endregion

		private void HandleCreateError(DistributionCreate create)
		{	
			bool uploadFailed = UploadFailed(create);
			bool isNotAvailable = create.Error is AttachmentsNotAvailableException; 
			bool noAssociatedFolder = NoAssociatedFolder(create);

			if ( uploadFailed || isNotAvailable || noAssociatedFolder)
				DeleteDistribution(create, false);
			else
				HandleError(create);
		}

		private void HandleError(IDistribution distribution)
		{
			bool deleteConcurently = false;
			try
			{
				// The stored error is rethrown so that the catch clauses act as a type switch. A
				// null Error surfaces as a NullReferenceException and lands in the last clause.
				throw distribution.Error;
			}
			catch (DistributionNotExistsServerException ex)
			{
				log.Error("Error sending distribution", ex);
				string message = "The distribution \"{0}\" is no longer available on the Thru server.\nDistribution may have been deleted in a concurrent session.";
				Show.Error(string.Format(message, Common.StringUtils.Cut.WithDots(distribution.NotEmptySubject, 30)));
				// Only this case reports the task as deleted rather than failed.
				deleteConcurently = true;
			}
			catch (ServerChangedException)
			{
				serverChangeListener.ServerChanged();
			}
			catch (BaseServerException)
			{
			}
			catch (System.Net.WebException ex)
			{
				// Replaces the web exception with a plain one that keeps only its message.
				distribution.Error = new Exception(ex.Message);
			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs after every branch, so each error task reaches the listener through one
				// report.
				DeleteDistribution(distribution, deleteConcurently);
			}
		}

		private static bool NoAssociatedFolder(DistributionCreate create)
		{
			// True only when there are local attachments to place and the task has no associated
			// folder. A create with no local attachments never fails this check.
			return create.LocalAttachments.Count > 0 && !create.HasAssociatedFolder(); 
		}

		private static bool UploadFailed(DistributionCreate create)
		{
			return create.LocalAttachments.FindAll(NotUploaded).Count > 0; 
		}

		private static bool NotUploaded(LocalAttachment attachment)
		{
			return attachment.Status == LocalAttachmentStatus.NOT_UPLOADED;
		}

		private void DeleteDistribution(IDistribution distribution, bool withNotify)
		{
			log.Error("Error processing distribution", distribution.Error);
			try
			{
				if (withNotify)
					distributionListener.DistributionDeleted(distribution);
				else
					distributionListener.DistributionError(distribution);
			}
			catch (Exception e)
			{
				log.Error("Error reporting distribution", e);
			}
			// Reported once, even when a listener fails: the ERROR processor takes the next
			// failed task, not this one again.
			distribution.Status = withNotify ? DistributionStatus.DELETED : DistributionStatus.Failed;
		}
	}
}
