using System.Collections.Generic;

namespace NORSALIO.Distribution.Processing {
    /// <summary>
    /// Forwards each event to every listener in list order. An exception from one listener stops
    /// delivery to the rest. A result is true when any listener handled the event.
    /// </summary>
    public class DistributionListenersList : IDistributionListener {
        private List<IDistributionListener> listeners = new List<IDistributionListener>();

        public IDistributionListener[] Listeners {
            get  { return listeners.ToArray(); }
            // The setter copies the given array, so later changes to the array do not affect this
            // list.
            set { listeners = new List<IDistributionListener>(value); }
        }

        public bool DistributionCreated(DistributionCreate create) {
            bool handled = false;
            listeners.ForEach(delegate(IDistributionListener obj) { handled |= obj.DistributionCreated(create); });
            return handled;
        }

        public bool DistributionUpdated(DistributionUpdate update) {
            bool handled = false;
            listeners.ForEach(delegate(IDistributionListener obj) { handled |= obj.DistributionUpdated(update); });
            return handled;
        }

        public void DistributionError(IDistribution distribution) {
            listeners.ForEach(delegate(IDistributionListener obj) { obj.DistributionError(distribution); });
        }

        public bool DistributionDeleted(IDistribution distribution) {
            bool handled = false;
            listeners.ForEach(delegate(IDistributionListener obj) { handled |= obj.DistributionDeleted(distribution); });
            return handled;
        }
    }
}
