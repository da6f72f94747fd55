using System;
using System.Diagnostics;

using NORSALIO.Distribution;
using NORSALIO.Common;
using NORSALIO.Framework;
using NORSALIO.WS;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using System.Collections.Generic;
using NORSALIO.WS.Features;
using NORSALIO.Platform;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Notifies listeners about distribution sending events.
	/// </summary>
	public class DistributionNotifier :  BaseNewDistributionSendHandler, IDistributionNotifier, IAddin {
		
		private AddinState state;
		private IServiceLocator locator;

		#region Init
		
		/// <summary>
		/// Registers this instance with the remoting singleton during construction, so it becomes
		/// reachable before any listener subscribes; State stays NotConfigured until the first
		/// Subscribe.
		/// </summary>
		public DistributionNotifier(IDistributionErrorHandler errorHandler,
			IGuiThreadInvokerInit invoker, IServiceLocator locator) : base(errorHandler) {
			
			state = AddinState.NotConfigured;
			this.locator = locator;
			
			AddinRemotingSingleton.Startup(this, invoker);
		}
		#endregion
		
		#region IAddin
		/// <summary>
		/// Marks the add-in as shut down before stopping remoting, so a State read during shutdown
		/// already reports Disposed.
		/// </summary>
		public void Dispose() {
			state = AddinState.Disposed;
			AddinRemotingSingleton.Shutdown();
		}
		
		public AddinState State {
			get { return state; }
		}
		#endregion

		#region Listener Registry 0
		
		List<IDistributionEventsListener> listeners = new List<IDistributionEventsListener>();
		
		/// <summary>
		/// Duplicate subscriptions are ignored, so each listener gets each event once. Any
		/// successful subscribe moves the state to Ready, even after a shutdown.
		/// </summary>
		public void Subscribe(IDistributionEventsListener listener) {
			NORSALIOAssert.NotNull(listener,  "listener");
			if (!listeners.Contains(listener)) {
				listeners.Add(listener);
			}
			state = AddinState.Ready;
		}
		
		/// <summary>
		/// Releases the COM reference even when the listener was not registered. Once the last
		/// listener leaves, the add-in reports Disposed.
		/// </summary>
		public void Unsubscribe(IDistributionEventsListener listener) {
			NORSALIOAssert.NotNull(listener,  "listener");
			listeners.Remove(listener);
			Com.FullRelease(listener);
			if (listeners.Count == 0) {
				state = AddinState.Disposed;
			}
		}

		#endregion

		#region Handlers
		protected override void ClientSpecificCompleteHandler(DistributionCreate task) {
			FireComplete(task.Info.EntryId);
		}
		
		/// <summary>
		/// Rebuilds an attachments processor from the failed task's attachments and server, so
		/// listeners get a processor id to restore the attachments from.
		/// </summary>
		protected override void ClientSpecificErrorHandler(DistributionCreate task) {
			IAssignableAttachmentsProcessor potentiallyRecoveredAttachments = locator.GetObject<IAssignableAttachmentsProcessor>();
			potentiallyRecoveredAttachments.SetAttachmentsAndServerKey(task.Info.Attachments, task.Key.Server);
			FireFailed(task.Info.EntryId,
				potentiallyRecoveredAttachments.GetId(),
				task.AssociatedFolder.ToString());
		}
		
		protected override void ClientSpecificDeletedHandler(DistributionCreate task) {
			FireDeleted(task.Info.EntryId);
		}
		#endregion
		
		/// <summary>
		/// Copies the attachment list so that later changes to the caller's list do not reach the
		/// processor. Listeners are notified first, then the host window is brought to the front.
		/// </summary>
		public void CreateNewDistribution(IList<NORSALIO.Common.Distribution.IAttachment> attachments, IServerKey server) {
			IAssignableAttachmentsProcessor attachmentsProcessor = locator.GetObject<IAssignableAttachmentsProcessor>();
			List<NORSALIO.Common.Distribution.IAttachment> attachmentsCopy = new List<NORSALIO.Common.Distribution.IAttachment>(attachments.Count);
			attachmentsCopy.AddRange(attachments);
			attachmentsProcessor.SetAttachmentsAndServerKey(attachmentsCopy, server);

			FireCreateDistribution(attachmentsProcessor.GetId());
			SetCurrentProcessMainWindowToTop();
		}

		protected virtual void SetCurrentProcessMainWindowToTop() {
			Process p = Process.GetCurrentProcess();
			Win32.SetForegroundWindow(p.MainWindowHandle);
		}
		
		#region Test Causers (for any reasons)
		public void TestComplete(string distributionID) {
			FireComplete(distributionID);
		}
		
		public void TestFailed(string distributionID, string attachmentsProcessorId,
			string associatedFolderId) {
			FireFailed(distributionID, attachmentsProcessorId, associatedFolderId);
		}
		
		public void TestDeleted(string distributionID) {
			FireDeleted(distributionID);
		}
		
		public void TestCreateDistribution(string attachmentsProcessorId) {
			FireCreateDistribution(attachmentsProcessorId);
		}
		#endregion
		
		#region Fire Events
		
		/// <summary>
		/// Listeners are called in subscription order. An exception from one listener stops
		/// delivery to the rest and reaches the caller.
		/// </summary>
		private void FireComplete(string distributionID) {
			foreach (IDistributionEventsListener listener in listeners) {
				listener.Complete(distributionID);
			}
		}
		
		private void FireFailed(string distributionID, string attachmentsProcessorId,
			string associatedFolderId) {
			foreach (IDistributionEventsListener listener in listeners) {
				listener.Failed(distributionID, attachmentsProcessorId,
					associatedFolderId);
			}
		}
		
		private void FireDeleted(string distributionID) {
			foreach (IDistributionEventsListener listener in listeners) {
				listener.Deleted(distributionID);
			}
		}
		
		private void FireCreateDistribution(string attachmentsProcessorId) {
			foreach (IDistributionEventsListener listener in listeners) {
				listener.CreateDistribution(attachmentsProcessorId);
			}
		}
		
		#endregion

	}
}
