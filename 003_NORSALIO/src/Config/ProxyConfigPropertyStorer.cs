/*
 * Saves a ProxyConfig as six separate values under one storage subkey: mode, address, encoded
 * password, user name, port and the auth flag. Load reads each value with its own default, so a
 * missing or partial set still yields a complete ProxyConfig. The password passes through
 * SimpleStringEncoder with the same key in both directions. Load builds its path with
 * StorersUtil.ConstructFullKey; Save concatenates the path itself.
 */
using System;
using System.Diagnostics;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using log4net;

namespace NORSALIO.Config
{
    /// <summary>
    /// Serializing input to the XML property format is responsibility of the properties framework
    /// types. Exceptions that throws XML IO are not signalised to the outside world.
    /// </summary>
    public class ProxyConfigPropertyStorer : IPropertyStorer
    {
		/// <summary>
		/// Save and Load both pass this key to the encoder, so it must stay the same for passwords
		/// written earlier to be decoded with the key they were encoded with.
		/// </summary>
		public const int PASSWORD_ENCRIPTION_KEY = 394797833;
		private const int DEFAULT_PROXY_PORT = 3128;

        private const string KEY_ADDRESS = "ProxyUrl";
		private const string KEY_PORT = "ProxyPort";
		private const string KEY_USE_CREDENTIALS = "RequireAuth";
        private const string KEY_PASSWORD = "ProxyCredentials";
        private const string KEY_USERNAME = "ProxyLogin";
		private const string KEY_PROXYMODE = "ProxyMode";

        private IAppConfigStorage storage;

        public ProxyConfigPropertyStorer(IAppConfigStorage storage)
        {
		    this.storage = storage;
        }

		#region IPropertyStorer Members

		/// <param name="propertyValue"></param>
		/// <param name="storagePath"></param>
		/// <param name="storageKey"></param>
		public void Save(object propertyValue, string storagePath, PropertyKey storageKey)
		{
			StorersAssert.AssertSaveParams(propertyValue, storagePath, storageKey);
			Debug.Assert(propertyValue is ProxyConfig);

		    ProxyConfig config = (ProxyConfig)propertyValue;

            string subkeyPath = storagePath + "\\" + storageKey.subkey;
            
            // The mode is written as the enum's integer text, which Load hands back to Enum.Parse.
            storage.SetParam(CreateParam(subkeyPath, KEY_PROXYMODE), ((int)config.ServiceConnectionType).ToString());
            storage.SetParam(CreateParam(subkeyPath, KEY_ADDRESS), config.Address);
            storage.SetParam(CreateParam(subkeyPath, KEY_PASSWORD), SimpleStringEncoder.Encode(config.Password, PASSWORD_ENCRIPTION_KEY));
            storage.SetParam(CreateParam(subkeyPath, KEY_USERNAME), config.Username);
            storage.SetParam(CreateParam(subkeyPath, KEY_PORT), config.Port.ToString());
            // bool.ToString writes "True" or "False", which Boolean.Parse reads back in Load.
            storage.SetParam(CreateParam(subkeyPath, KEY_USE_CREDENTIALS), config.IsAuthRequired.ToString());
        }

        /// <summary>
        /// Pairs a storage path with a value name; each proxy field goes under its own value name
        /// in the same subkey.
        /// </summary>
        private static AppParam CreateParam(string fullStoragePath, string fld)
        {
            return new AppParam(fullStoragePath, fld);
        }

        public object Load(string storagePath, PropertyKey storageKey)
        {
            StorersAssert.AssertLoadParams(storagePath, storageKey);

            string subkeyPath = StorersUtil.ConstructFullKey(storagePath, storageKey);

            // With no stored mode, "1" is used. Enum.Parse accepts numeric text, and throws
            // ArgumentException for a name that is not a member; Load does not catch that.
            string proxyMode = storage.GetParam(CreateParam(subkeyPath, KEY_PROXYMODE), "1");
            ProxyConfig.ProxyType proxyType =  (ProxyConfig.ProxyType) 
                Enum.Parse(typeof(ProxyConfig.ProxyType), proxyMode);

            string address = storage.GetParam(CreateParam(subkeyPath, KEY_ADDRESS), "");
            string encodedPasswordKey = storage.GetParam(CreateParam(subkeyPath, KEY_PASSWORD), "");
            string password = SimpleStringEncoder.Decode(encodedPasswordKey, PASSWORD_ENCRIPTION_KEY);
            string username = storage.GetParam(CreateParam(subkeyPath, KEY_USERNAME), "");
            // A missing port reads as the default, for example "3128".
            string portStr = storage.GetParam(CreateParam(subkeyPath, KEY_PORT), DEFAULT_PROXY_PORT.ToString());

            int port;
            // Non-numeric port text such as "abc" falls back to 3128; only FormatException is
            // caught here.
            try
            { port = Int32.Parse(portStr); }
            catch (FormatException)
            { port = DEFAULT_PROXY_PORT; }

            // A missing flag reads as "false"; unparseable text such as "yes" also ends as false.
            string useCredsStr = storage.GetParam(CreateParam(subkeyPath, KEY_USE_CREDENTIALS), "false");
            bool useCreds;
            try
            { useCreds = Boolean.Parse(useCredsStr); }
            catch (FormatException)
            { useCreds = false; }
 
            return new ProxyConfig(proxyType, address, port, useCreds, username, password);
        }
		#endregion
	}
}
