/*
 * Extends the read-only cache contract with the operations that change it: add, remove and update
 * one distribution at a time, invalidate with an account and a list of its distributions, clean,
 * report an error, and walk the contents with a handler that can set Cancel.
 */
using System.ComponentModel;
using NORSALIO.Common.Utils;
using NORSALIO.WS.Login;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution.Cache
{
    public interface IDistributionCacheModel<Distribution> : IDistributionCache<Distribution>
        where Distribution : NORSALIO.Distribution.IDistribution
    {
        void Add(Distribution distribution);

        void Remove(Distribution distribution);

        void Update(Distribution distribution);

        void Invalidate(Account account,
                        System.Collections.Generic.List<Distribution> distributions);

        void Clean();

        void Error(DistributionErrorArgs<Distribution> args);

        bool ForEach(BinaryAction<Distribution, CancelEventArgs> handler);
    }
}
