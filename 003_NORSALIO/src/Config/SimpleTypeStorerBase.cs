/*
 * Base for storers of single-value types: each subclass supplies a debug type check and a
 * conversion from stored text. Save writes Convert.ToString of the value under the path plus
 * subkey and the key's value name. Load reads that text, returns null when it is absent, and
 * otherwise converts it, logging any conversion exception and returning null. Callers therefore
 * get either a value of the target type or null, never an exception from conversion.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Config
{
	/// <summary>
	/// Basic type property storer for   values
	/// </summary>
	public abstract class SimpleTypeStorerBase : IPropertyStorer
	{
		/// <summary>
		/// Called by Save on a non-null value before writing; it checks only in debug builds.
		/// </summary>
		protected abstract void AssertParamerType(object value);
		/// <summary>
		/// Receives non-null stored text; it may throw, and Load turns any exception into a logged
		/// null.
		/// </summary>
		protected abstract object ConvertToTargetType(string value);

		private IAppConfigStorage storage;
		private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SimpleTypeStorerBase));
		public SimpleTypeStorerBase(IAppConfigStorage storage)
		{
			this.storage = storage;
		}

		#region IPropertyStorer Members

		/// <param name="propertyValue"></param>
		/// <param name="registryKey"></param>
		/// <param name="propertyKey"></param>
        public void Save(object propertyValue, string registryKey, PropertyKey propertyKey)
		{
            // A null value is skipped without writing, so whatever was stored before stays in
            // place.
            if (propertyValue == null) return;
            AssertParamerType(propertyValue);
			StorersAssert.AssertSaveParams(propertyValue, registryKey, propertyKey);
			
			string fullKey = StorersUtil.ConstructFullKey(registryKey, propertyKey);
			storage.SetParam(new AppParam(fullKey, propertyKey.valueName), Convert.ToString(propertyValue));
 		}

		public object Load(string registryPath, PropertyKey propertyKey)
		{
			StorersAssert.AssertLoadParams(registryPath, propertyKey);
			
			string fullKey = StorersUtil.ConstructFullKey(registryPath, propertyKey);
			string value = StorersUtil.GetValueFromStorage(storage, fullKey, propertyKey);
			// Absent values and storage errors both arrive here as null, which the caller treats
			// as "not set".
			if (value == null) return null;

		    try
		    {
		        // This catch covers every exception type, so a bad stored value can never stop the
		        // caller from loading.
		        return ConvertToTargetType(value);
		    } 
		    catch( Exception e)
		    {
		        string msg = "Failed conversion of: {0} to expected type" + 
		            "\n" + "Value readed from: {1}";
		        string readFrom = Path.Combine(new string[] { fullKey, propertyKey.subkey, propertyKey.valueName });
		        log.Error(string.Format(msg, value, readFrom), e);
                return null;
		    }
		}
        #endregion
    }
}
