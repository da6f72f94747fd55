/*
 * Immutable event arguments for a failed distribution operation, holding which operation failed,
 * the distribution it affected and the exception raised.
 */
using System;

namespace NORSALIO.Distribution {
	public class DistributionErrorArgs<Distribution> : EventArgs where Distribution : IDistribution {
		private readonly DistributionOperations operation;
		private readonly Distribution distribution;
		private readonly Exception error;

		public DistributionErrorArgs(DistributionOperations operation, Distribution distribution, Exception error) {
			this.operation = operation;
			this.distribution = distribution;
			this.error = error;
		}

		public DistributionOperations Operation {
			get { return operation; }
		}

		public Distribution Distro {
			get { return distribution; }
		}

		public Exception Error {
			get { return error; }
		}

	}
}
