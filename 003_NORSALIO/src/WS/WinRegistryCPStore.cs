/*
 * Saves and loads connection parameters in the current user's registry, with one subkey per server
 * name under the connections key. Each subkey holds the server URL plus a user name and password,
 * each passed through SimpleStringEncoder with its own integer key. Reading applies Decode with
 * the same keys. The default server is stored by name in a separate value on the parent key and
 * read back as a server key.
 */
using Microsoft.Win32;
using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;

namespace NORSALIO.WS
{
    public class WinRegistryCPStore : ICPStore
    {
        public static readonly string USER_FIELD = "Username";
        public static readonly string PASSWORD_FIELD = "Password";
        
        /// <summary>
        /// A value saved with one of these keys must be decoded with the same key, so changing
        /// either key affects values already stored.
        /// </summary>
        public static readonly int USERNAME_ENCRYPTION_KEY = 321;
        public static readonly int PASSWORD_ENCRYPTION_KEY = 456;

        private IAppConfigStorage configStorage;

        protected string connectionsKeyName = @"Software\THRU\Client\Connections";

        public WinRegistryCPStore()
        {
            configStorage = new RegistryAppConfigStorage();
        }

        public void SaveConnectionParams(ConnectionParameters cp, bool isDefault)
        {
            // The subkey is named after the server name from WsUrlUtils.GetServerName, so saving
            // two parameter sets with the same server name overwrites one entry.
            string hostName = new ServerKey(cp).ToString();
            string subkeyName = connectionsKeyName + "\\" + hostName; 
            
            configStorage.SetParam(new AppParam(subkeyName, "ServerURL")
                ,cp.ConnectionUrl);

            configStorage.SetParam(new AppParam(subkeyName, USER_FIELD), 
                SimpleStringEncoder.Encode(cp.UserName, USERNAME_ENCRYPTION_KEY));
            
            configStorage.SetParam(new AppParam(subkeyName, PASSWORD_FIELD), 
                SimpleStringEncoder.Encode(cp.Password, PASSWORD_ENCRYPTION_KEY));
            
            if (isDefault)
            {
                // The reader passes this plain name to ServerKeys.Deserialize, which falls back to
                // a ServerKey of that name when the text is not a Base64-serialized key.
                configStorage.SetParam(new AppParam(connectionsKeyName, "DefaultServer")
                    , hostName);
            }
        }

        public IList<ConnectionParameters> ReadConnectionParams()
        {
            IList<ConnectionParameters> connsParams = new List<ConnectionParameters>();
            RegistryKey connKey = RegistryUtils.GetCurrentUserSubKey(connectionsKeyName);
            string[] hostkeys = connKey.GetSubKeyNames();
            foreach (string hostName in hostkeys)
            {
                string subkeyName = connectionsKeyName + "\\" + hostName;
                // Missing values read as empty strings, so a partly filled subkey still yields an
                // entry.
                string url = configStorage.GetParam(new AppParam(subkeyName, "ServerURL"), "");
                string username = configStorage.GetParam(new AppParam(subkeyName, USER_FIELD), "");
                string password = configStorage.GetParam(new AppParam(subkeyName, PASSWORD_FIELD), "");
                connsParams.Add(new ConnectionParameters(url,
                    SimpleStringEncoder.Decode(username, USERNAME_ENCRYPTION_KEY),
                    SimpleStringEncoder.Decode(password, PASSWORD_ENCRYPTION_KEY)));
            }
            return connsParams;
        }

        public IServerKey ReadDefaultServer()
        {
            string hostName = configStorage.GetParam(new AppParam(connectionsKeyName
                    , "DefaultServer"), "");
            // With no stored default, this returns ServerKey.Unknown rather than the shared key
            // from ServerKeys.Default, which an empty string passed to Deserialize would give.
            if (CollectionUtils.Is.NullOrEmpty(hostName))
                return ServerKey.Unknown;
            return ServerKeys.Deserialize(hostName);
        }
    }
}
