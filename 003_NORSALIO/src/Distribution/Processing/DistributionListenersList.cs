using System.Collections.Generic;

namespace NORSALIO.Distribution.Processing {
    /// <summary>
    /// Forwards each event to every listener in list order. An exception from one listener stops
    /// delivery to the rest.
    /// </summary>
    public class DistributionListenersList : IDistributionListener {
        private List<IDistributionListener> listeners = new List<IDistributionListener>();

        public IDistributionListener[] Listeners {
            get  { return listeners.ToArray(); }
            // The setter copies the given array, so later changes to the array do not affect this
            // list.
            set { listeners = new List<IDistributionListener>(value); }
        }

        public void DistributionCreated(DistributionCreate create) {
            listeners.ForEach(delegate(IDistributionListener obj) { obj.DistributionCreated(create); });
        }

        public void DistributionUpdated(DistributionUpdate update) {
            listeners.ForEach(delegate(IDistributionListener obj) { obj.DistributionUpdated(update); });
        }

        public void DistributionError(IDistributionTask distribution) {
            listeners.ForEach(delegate(IDistributionListener obj) { obj.DistributionError(distribution); });
        }

        public void DistributionDeleted(IDistributionTask distribution) {
            listeners.ForEach(delegate(IDistributionListener obj) { obj.DistributionDeleted(distribution); });
        }
    }
}
