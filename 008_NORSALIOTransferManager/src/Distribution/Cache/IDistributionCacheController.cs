/*
 * Declares the controller that links a distribution cache to the views registered with it. It also
 * declares two small interfaces: one for anything that can be told to invalidate, and one for an
 * object that holds such a target.
 */
using System.ComponentModel;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution.Processing;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Distribution.Cache
{
    public interface IDistributionCacheController<Distribution> : IDistributionListener,
        IServerChangeHandler,
        IDistributionCacheInvalidate
        where Distribution : NORSALIO.Distribution.IDistribution
    {
        void RegisterView(IDistributionsView<Distribution> view);

        void UnregisterView(IDistributionsView<Distribution> view);

        void Refresh();

        void SilentRefresh();

        Distribution SelectedDistro { get; set; }

        ISentDistribution GetDistribution(NORSALIO.Distribution.IDistributionKey key);

        /// <summary>
        /// Each distribution is passed to the handler together with a CancelEventArgs, whose Cancel
        /// flag the handler can set.
        /// </summary>
        bool ForEachDistribution(BinaryAction<Distribution, CancelEventArgs> handler);
    }

    public interface IDistributionCacheInvalidate
    {
        void Invalidate();
    }

    /// <summary>
    /// The Cache property has a setter, so the invalidate target can be assigned or replaced after
    /// the holder is built.
    /// </summary>
    public interface IDistributionCacheInvalidator
    {
        IDistributionCacheInvalidate Cache { get; set; }
    }
}
