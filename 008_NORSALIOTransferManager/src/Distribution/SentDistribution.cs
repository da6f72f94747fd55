/*
 * Models one distribution already on the server as a row in the sent list, with edit, send,
 * expire, delete and refresh operations. Immediate operations go through the distribution utils
 * inside PerformAction, which turns any failure into a model error event. Edits are sent by
 * queuing an update with the manager, and the outcome comes back through UpdateComplete,
 * UpdateError or ConcurentlyDeleted. After each change the cache model is told to update or remove
 * the row. The editor controller is shared state: Edit opens it, while Send and the update
 * callbacks notify it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Manager;
using NORSALIO.Distribution.Processing;
using NORSALIO.WS;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.Common.GUI.Actions;

namespace NORSALIO.TransferManager.Distribution
{
	/// <summary>
	/// A sent distribution in the list. isBeingEdited tracks an open editor, isBeingUpdated a
	/// queued update; edits wait in localModifications until Send. The queued update carries it
	/// by value, without its services; the mail add-in's listener gets the core info it holds.
	/// </summary>
	[Serializable]
	public class SentDistribution : DistributionInfoHolder, ISentDistribution
	{
		[NonSerialized] private IDistributionValidator validator;
		[NonSerialized] private IDistributionUtils distributionUtils;
		[NonSerialized] private IDistributionManager manager;
		[NonSerialized] private IDistributionCacheModel<ISentDistribution> model;
		[NonSerialized] private IDistributionErrorHandler errorHandler;
        [NonSerialized] private readonly ISynchronizeInvoke invoker;
        [NonSerialized] private IEditDistributionDetailsController controller = null;

		private bool isBeingEdited = false;
        private bool isBeingUpdated = false;

		private LocalModificationsInfo localModifications;

		public SentDistribution(
			DistributionInfo info,
			IDistributionValidator validator,
			IDistributionUtils distributionUtils,
			IDistributionManager manager,
			IDistributionCacheModel<ISentDistribution> model,
			IDistributionErrorHandler errorHandler,
            IEditDistributionDetailsControllersFactory factory,
            ISynchronizeInvoke invoker)
			: base(info)
		{
			this.validator = validator;
			this.distributionUtils = distributionUtils;
			this.manager = manager;
			this.model = model;
			this.errorHandler = errorHandler;
            this.invoker = invoker;
            // Each instance asks the factory for its editor controller once.
            controller = factory.GetEditDistributionDetailsController();
			// Starts with no pending changes, so Send queues no update until
			// UpdateLocalModifications is called.
			localModifications = LocalModificationsInfo.Empty(this);
		}

        public bool IsBeingEdited
        {
            get { return isBeingEdited; }
        }

        public bool IsBeingUpdated
        {
            get { return isBeingUpdated; }
        }

        public bool LoadFullInfo()
		{
			return PerformAction(DistributionOperations.REFRESH, LoadAttachments);
		}

		private void LoadAttachments()
		{            
            // Attachments are fetched only once here; Refresh reloads them every time.
            if (!this.Attachments.Loaded)
			{
				this.Attachments = new DistributionAttachments(distributionUtils.LoadAttachments(this), true);
				model.Update(this);
            }
    	}

		public bool Delete()
		{
            // The row is removed only after the server call returns. A distribution already gone
            // on the server is still removed, because DistributionUtils ignores that exception.
            return PerformAction(DistributionOperations.DELETE, () => {
				distributionUtils.DeleteDistribution(this);
                model.Remove(this);
			});
		}

		public bool ExpireNow()
		{
            return PerformAction(DistributionOperations.EXPIRE, () => {
				UniversalDateTime expireAt = distributionUtils.ExpireNow(this);
				// The expiry time returned by the server replaces DateExpires and is also pushed
				// to an open editor.
				this.DateExpires = expireAt;
				model.Update(this);
                if (controller != null)
                {
                    controller.SetExpirationDate(this.DateExpires);
                } 
            });
		}

        public bool Edit()
        {
            // An edit is refused while an update is queued, and the editor opens only after the
            // full info has loaded. A failed load has already been reported by PerformAction.
            if (!isBeingUpdated)
            {

                bool result = this.LoadFullInfo();

                if (result)
                {
                    Fire.Using(invoker).Event(() => controller.Edit(this));
                    isBeingEdited = true;
                }
                return result;
            }
            else 
                return false;
         }

        public bool Send()
        {
            try
            {
                // With no pending changes, nothing is sent and the editor is told at once that the
                // update is complete. Otherwise the changes are validated and queued, and
                // isBeingUpdated blocks Edit until the task's callback arrives.
                if (localModifications.NotEmpty)
                {
                    validator.Validate(localModifications);
                    manager.UpdateDistribution(this);
                    isBeingUpdated = true;
                }
                else
                {
                    controller.UpdateComplete();
                }
                isBeingEdited = false;
                model.Update(this);
                return true;
            }
            catch (DistributionValidationException ex)
            {
                Show.Error(ex);
                return false;
            }
            catch (ServerChangedException)
            {
                // The warning is shown and true is returned, so the caller counts this case as
                // handled.
                Show.Warn(
                    "Thru Ticket authentication server has been reconfigured\nto work with another Thru server.\n\nDistribution list will now be re-loaded.\n\nPlease contact your administrator for more information.");
                return true;
            }
            catch (WS.Exceptions.UserNotLoggedInException)
            {
                // A missing login ends the send silently with false.
                return false;
            }
            catch (Exception ex)
            {
                Show.Error(ex);
                return false;
            }
        }

        public void Close()
        {
            isBeingEdited = false;
            model.Update(this);
        }

        public bool CloseEditor()
        {
            if (isBeingEdited)
            {
                bool closed = controller.Close();
                // The controller may refuse to close, in which case the distribution stays marked
                // as being edited.
                isBeingEdited = !closed;
                return closed;
            }
            else
            {
                return true;
            }
        }

		public void UpdateFromServer(NORSALIODistributionData data)
		{
			// Replaces the core data only; the attachments and the model row are left as they are.
			this.Data = data;
		}

		public bool Refresh()
		{
			return PerformAction(DistributionOperations.REFRESH, 
				() => 
					{ 
						this.Data = distributionUtils.Reload(this);
						this.Attachments = new DistributionAttachments(distributionUtils.LoadAttachments(this), true);
						model.Update(this);
					});
		}

        public void UpdateComplete(DistributionUpdate task)
        {
            // Flags and pending changes are reset before Refresh, so the reloaded row shows no
            // edit in progress.
            isBeingUpdated = false;           
			localModifications = LocalModificationsInfo.Empty(this);
            controller.UpdateComplete();            
            Refresh();
        }

        public void UpdateError(DistributionUpdate task)
        {
            // Clearing isBeingUpdated first lets Edit reopen the editor. The pending changes are
            // kept, unlike in UpdateComplete.
            isBeingUpdated = false;
            Edit();
            errorHandler.UpdatingError(task);
            model.Update(this);
        }

        public void ConcurentlyDeleted(DistributionUpdate task)
        {
			isBeingUpdated = false;							
			model.Remove(this);
        }

		public LocalModificationsInfo LocalModifications
		{
			get { return localModifications; }
		}

		public void UpdateLocalModifications(RecipientAddresses addedRecipients, THRURecipients removedRecipients,
											 List<IAttachment> removedAttachments, UniversalDateTime expiredDate)
		{
			// Replaces any earlier pending changes as a whole rather than merging with them.
			localModifications = new LocalModificationsInfo(this, addedRecipients, removedRecipients, removedAttachments, expiredDate);
		}

		public void DiscardChanges()
		{
			localModifications = LocalModificationsInfo.Empty(this);
			isBeingEdited = false;
		}

		#region IDistribution Members
		// A sent distribution is no queued task: status and error are only kept, it takes no visitor.
		private DistributionStatus status;
		private Exception error;

		DistributionStatus IDistribution.Status { get { return status; } set { status = value; } }

		Exception IDistribution.Error { get { return error; } set { error = value; } }

		string IDistribution.NotEmptySubject
		{
			get { return Is.NullOrEmpty(Subject) ? "Untitled" : Subject; }
		}

		void IDistribution.Accept(IDistributionVisitor visitor)
		{
			throw new NotSupportedException();
		}
		#endregion

		private bool PerformAction(DistributionOperations operation, NoArgsAction action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception ex)
			{
				model.Error(new DistributionErrorArgs<ISentDistribution>(operation, this, ex));
				// Every failure is reported to the model. When the server says the distribution no
				// longer exists, the row is also removed.
				if (ex is WS.Exceptions.ServerExceptions.DistributionNotExistsServerException)
				{
					model.Remove(this);
				}
				return false;
			}
		}
	}
}
