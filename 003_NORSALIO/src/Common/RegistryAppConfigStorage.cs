/*
 * Keeps per-user parameters under the current-user registry hive and reads machine-wide ones from
 * the local-machine hive. Each parameter is located by its AppParam's Path and Name.
 */
using Microsoft.Win32;

namespace NORSALIO.Common
{
	public class RegistryAppConfigStorage : IAppConfigStorage
	{
		public void SetParam(AppParam param, string paramValue)
		{
			System.Diagnostics.Debug.Assert(param != null && paramValue != null);
			
			// The current-user key is created if missing, so reads and writes work on a profile
			// that lacks it.
			RegistryKey key = RegistryUtils.GetCurrentUserSubKey(param.Path);
			key.SetValue(param.Name, paramValue);
		}

		public string GetParam(AppParam param, string defaultValue)
		{
			System.Diagnostics.Debug.Assert(param != null);
			
			RegistryKey key = RegistryUtils.GetCurrentUserSubKey(param.Path);
			return RegistryUtils.SafeGetStringValue(key, param.Name, defaultValue);
		}

		public string GetGlobalParam(AppParam param, string defaultValue)
		{
			System.Diagnostics.Debug.Assert(param != null);
			
			RegistryKey key = RegistryUtils.GetLocalMachineSubKey(param.Path);
			// The machine key is opened read-only and never created, so a missing key yields the
			// default.
			if (key == null) return defaultValue;
			return RegistryUtils.SafeGetStringValue(key, param.Name, defaultValue);
				
		}

	}
}
