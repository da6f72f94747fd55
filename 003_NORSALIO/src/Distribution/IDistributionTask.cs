using System;

namespace NORSALIO.Distribution
{
	/// <summary>
	/// Represents a result of distribution thread operation.
	/// </summary>
	public interface IDistributionTask
	{
		IDistributionKey Key { get; }
		DistributionStatus Status { get; set; }
		string NotEmptySubject { get; }
		Exception Error { get; set; }

		void Accept(IDistributionTaskVisitor visitor);

		/// <summary>
		/// Redeclared so task identity follows the implementation's equality, for use as keys or in
		/// sets.
		/// </summary>
		int GetHashCode();
		bool Equals(object obj);
	}
}
