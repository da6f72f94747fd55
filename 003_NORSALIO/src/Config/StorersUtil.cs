using System;
using log4net;
using NORSALIO.Common;

namespace NORSALIO.Config
{
	/// <summary>
	/// Utility methods for property storers
	/// </summary>
	class StorersUtil
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(StorersUtil));

		/// <summary>
		/// Returns object loaded from registry or 'null' if operation cannot be done
		/// </summary>
		/// <param name="storage"></param>
		/// <param name="registryKey"></param>
		/// <param name="aKey"></param>
		/// <returns></returns>
		internal static string GetValueFromStorage(IAppConfigStorage storage, string registryKey, PropertyKey aKey)
		{
			string value = null;
			try
			{
			    if (!aKey.isGlobal)
			    {			           
                    // The null default lets callers tell an absent value from a stored one.
                    value = storage.GetParam(new AppParam(registryKey, aKey.valueName), null);
			    } else
			    {
			       value = storage.GetGlobalParam(new AppParam(registryKey, aKey.valueName), null);
                }
			} 
			catch(Exception e)
			{
                log.Debug("Error while loading configuration parameter " + aKey, e);
			    return null;
			}

		    return value;
		}

		internal static string ConstructFullKey(string rootKey, PropertyKey propertyKey)
		{
            // Example: root "A" with subkey "B" gives "A\B"; a null or empty subkey gives "A".
            if ((propertyKey.subkey != null) && (propertyKey.subkey != "")) return rootKey + "\\" + propertyKey.subkey;
            else return rootKey;
        }
	}
}
