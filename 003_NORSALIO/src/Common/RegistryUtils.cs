/*
 * Opens registry keys, creating current-user keys on demand, and reads values as strings with a
 * fallback.
 */
using Microsoft.Win32;

namespace NORSALIO.Common
{
	public static class RegistryUtils
	{
		public static RegistryKey GetSubKey(RegistryKey rootKey, string path)
		{
			RegistryKey key = rootKey.OpenSubKey(path, true);
			if (key == null)
			{
				// The key returned by CreateSubKey is ignored and the path is reopened writable.
				rootKey.CreateSubKey(path);
				key = rootKey.OpenSubKey(path, true);
			}
			return key;
		}
		
		public static RegistryKey GetCurrentUserSubKey(string path)
		{
			return GetSubKey(Registry.CurrentUser, path);
		}

		public static RegistryKey GetLocalMachineSubKey(string path)
		{
			return Registry.LocalMachine.OpenSubKey(path);
		}
		
		public static string SafeGetStringValue(RegistryKey key, string name, string def)
		{
			// Any stored value is turned into text, so a DWORD 5 comes back as "5".
			object value = key.GetValue(name, def);
			if (value != null)
			{
				return value.ToString();
			}
			return def;
		}		
	}
}
