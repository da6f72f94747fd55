namespace NORSALIO.Distribution
{
	/// <summary>
	/// Generates new distributions.
	/// </summary>
	public interface IDistributionFactory<Distribution> where Distribution: IDistributionUpdate
	{
		/// <summary>
		/// Creates new distribution.
		/// </summary>
		/// <param name="info">
		/// Distribution information.
		/// </param>
		/// <returns>
		/// New distribution.
		/// </returns>
		Distribution CreateDistribution(DistributionInfo info);
	}
}
