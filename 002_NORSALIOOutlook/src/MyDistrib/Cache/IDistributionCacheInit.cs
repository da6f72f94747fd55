namespace NORSALIO.Outlook.MyDistrib.Cache
{
	/// <summary>
	/// Represents classes that holds cache responsible for maintaining received distributions.
	/// </summary>
	public interface IDistributionCacheInit
	{
		/// <summary>
		/// Initializes cache. This should be executed at the add-in start only.
		/// </summary>
		void Init();
	}
}
