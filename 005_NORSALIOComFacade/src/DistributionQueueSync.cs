/*
 * Answers COM clients about distributions in the POSTED state of a wrapped queue, and removes them
 * by id. Both lookups copy the posted tasks into a list and search it with a predicate that
 * matches DistributionCreate tasks by entry id. Free disposes the wrapped queue itself.
 */
using System;

using NORSALIO.Distribution.Queue;
using NORSALIO.Distribution;
using NORSALIO.Common.Utils;
using System.Collections.Generic;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Extended IDistributionQueue for COM integration
	/// </summary>
	public class DistributionQueueSync : IDistributionQueueSync {
		
		private readonly IDistributionQueue queue;
		
		public DistributionQueueSync(IDistributionQueue queue) {
			this.queue = queue;
		}
		
		public bool IsDistributionPosted(string distID) {
			NORSALIOAssert.NotNull(distID, "distID");
			List<IDistribution> taskList = new List<IDistribution>(queue.FindAll(DistributionStatus.POSTED));
			return taskList.Find(PostedDistributionById(distID)) != null;
		}
		
		public void RemovePostedDistribution(string distID) {
			NORSALIOAssert.NotNull(distID, "distID");
			List<IDistribution> taskList = new List<IDistribution>(queue.FindAll(DistributionStatus.POSTED));
			// An id that is unknown or no longer posted finds nothing and is ignored without
			// error.
			IDistribution task = taskList.Find(PostedDistributionById(distID));
			if (task != null) {
				queue.Dequeue(task);
			}
		}
		
		public void Free() {
			queue.Dispose();
		}
		
		#region Predicates
		private static Predicate<IDistribution> PostedDistributionById(string distID) {
			return delegate(IDistribution task) {
				// Tasks of any other type never match, even when they are posted.
				if (task is DistributionCreate) {
					CreateDistributionInfo key = ((DistributionCreate) task).Info;
					return key.EntryId.Equals(distID);
				}
				return false;
			};
		}
		#endregion
	}
}
