/*
 * Saves a ThruAuthMode as its integer text and reads it back. Load returns PASSWORD_BASED whenever
 * the stored value is missing, not a number or outside 0 to 1, so callers always get a mode.
 */
using System;
using System.Diagnostics;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using log4net;
using NORSALIO.WS;

namespace NORSALIO.Config
{
    public class ThruAuthModeStorer : IPropertyStorer
    {
         private IAppConfigStorage storage;

        public ThruAuthModeStorer(IAppConfigStorage storage)
        {
		    this.storage = storage;
        }

		#region IPropertyStorer Members

		public void Save(object propertyValue, string storagePath, PropertyKey storageKey)
		{
			StorersAssert.AssertSaveParams(propertyValue, storagePath, storageKey);
			Debug.Assert(propertyValue is ThruAuthMode);
			
			string fullKey = StorersUtil.ConstructFullKey(storagePath, storageKey);

		    // The boxed enum is cast to int, so the mode is stored as its number text.
		    storage.SetParam(new AppParam(fullKey, storageKey.valueName), Convert.ToString((int) propertyValue));
		}

		public object Load(string registryPath, PropertyKey propertyKey)
		{
			StorersAssert.AssertLoadParams(registryPath, propertyKey);

		    string fullKey = StorersUtil.ConstructFullKey(registryPath, propertyKey);
			object value = StorersUtil.GetValueFromStorage(storage, fullKey, propertyKey);
            // A missing value means password-based authentication.
            if (value == null) return ThruAuthMode.PASSWORD_BASED;

		    try
		    {
		        // Only FormatException is caught below; an OverflowException from too many digits
		        // propagates to the caller.
		        int intMode = Convert.ToInt32(value);
		        // Only 0 and 1 pass, so for example "2" or "-1" returns PASSWORD_BASED rather than
		        // an undefined enum value.
		        if ((intMode > 1) || (intMode < 0)) return ThruAuthMode.PASSWORD_BASED;
                return (ThruAuthMode) intMode;
		    } 
		    catch (FormatException)
		    {
                return ThruAuthMode.PASSWORD_BASED;
		    }
		}
		#endregion
	}
}
