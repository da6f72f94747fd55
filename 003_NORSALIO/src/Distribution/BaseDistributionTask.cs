/*
 * Serializable base for distribution tasks identified by an IDistributionKey. Status reads and
 * writes go through a lock, and every Status set raises StatusChanged, even when the value is
 * unchanged. Assigning Error also sets Status to ERROR. Equality and hash code depend only on Key.
 */
using System;
using NORSALIO.Common;
using NORSALIO.WS;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Distribution {
	[Serializable]
	public abstract class BaseDistributionTask : IDistributionTask {
		private IDistributionKey key;
		private DistributionStatus status = DistributionStatus.PENDING;
		private Exception error = null;
        /// <summary>
        /// Not serialized, so a deserialized task starts with no StatusChanged subscribers.
        /// </summary>
        [NonSerialized]
        private Action<BaseDistributionTask> statusChanged;

		private object statusLock = new object();

		protected BaseDistributionTask(IDistributionKey key) {
			this.key = key;
		}

	    public IDistributionKey Key {
			get { return key; }
		}

		public DistributionStatus Status {
			get {
				lock (statusLock) {
					return status;
				}
			}
			set {
				lock (statusLock) {
					status = value;
				}
				// Raised after the lock is released, so handlers run without holding statusLock.
				Fire.Event(statusChanged, this);
			}
		}

        public Exception Error {
			get { return error; }
			set {
				error = value;
				// The error is stored before the status change, so StatusChanged handlers can
				// already read it.
				Status = DistributionStatus.ERROR;
			}
		}

		public event Action<BaseDistributionTask> StatusChanged {
			add { statusChanged += value; }
			remove { statusChanged -= value; }
		}

		public abstract void Accept(IDistributionTaskVisitor visitor);

		public abstract string NotEmptySubject { get; }

		public override int GetHashCode() {
            return Key.GetHashCode();
		}

		public override bool Equals(object obj) {
			if (this == obj) return true;
			
			BaseDistributionTask task = obj as BaseDistributionTask;
			if (task == null) return false;
		    
            return Key.Equals(task.Key);
		}
    }
}
