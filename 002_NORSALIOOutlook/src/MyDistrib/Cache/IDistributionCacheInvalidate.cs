namespace NORSALIO.Outlook.MyDistrib.Cache
{
	/// <summary>
	/// Represents classes allowing clients to invalidate distribution cache state.
	/// </summary>
	public interface IDistributionCacheInvalidate
	{
		/// <summary>
		/// Reloads cache contents as the result of scheduled check.
		/// </summary>
		void ScheduledUpdate();
	
		/// <summary>
		/// Reloads cache contents as the result of login change.
		/// </summary>
		/// <param name="forceReload">
		/// If true login for the new session has been determined to be different from login for the
		/// last one so reload is required to refresh state but the cache can not be reloaded directly
		/// from the provider as login data has not been saved yet so invalidation happens here.
		/// </param>
		void LoginChanged(bool forceReload);
	}
}
