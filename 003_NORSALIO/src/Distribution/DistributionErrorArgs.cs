/*
 * Event arguments that pair a distribution with the exception raised for it. Both are fixed at
 * construction and read-only afterwards.
 */
using System;
using NORSALIO.Distribution;

namespace NORSALIO.Distribution
{
    public class DistributionErrorArgs : EventArgs
    {
        private readonly IDistributionInfo distribution;
        private readonly Exception error;

        public DistributionErrorArgs(IDistributionInfo distribution, Exception error)
        {
            this.distribution = distribution;
            this.error = error;
        }

        public Exception Error
        {
            get { return error; }
        }

        public IDistributionInfo Distribution
        {
            get { return distribution; }
        }
    }
}
