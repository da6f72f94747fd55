/*
 * Names the configuration parameters and defines a ConfigParameter subclass for each, whose
 * overrides decide how an ini value is validated or normalized, how a stored value is validated,
 * and how the value is written to and read from an IAppConfigStorage under RegistryRoot. Each
 * constructor passes name, default value, storage root, storage value name and ini section to the
 * base class. Some parameters share stored values: the proxy URL is split into ProxyUrl and
 * ProxyPort, which the proxy mode reads when saving, and the login writes RequireAuth, which login
 * and credentials read when loading, so saving order matters.
 */
using System;
using System.ComponentModel;
using NORSALIO.Common;
using NORSALIO.WS;
using Utils = NORSALIO.Common.Utils;

namespace NORSALIO.Config {
	public class ParameterConsts {
		public const string ATTACHMENTS_FIELD = "AttachmentOption";

		public const string AUTH_MODE = "AuthMode";
		public const string THRU_SERVER_URL = "THRUServerUrl";
        public const string PROXY_URL = "ProxyUrl";
        public const string PROXY_MODE = "ProxyMode";
		public const string PROXY_PWD = "ProxyCredentials";
		public const string PROXY_LOGIN = "ProxyLogin";
		public const string TICKET_SERVER_URL = "TicketServerUrl";
		public const string EXPIRATION_INTERVAL = "DefaultExpirationInterval";
		public const string DISABLE_CP_EDIT = "DisableCPEdit";

		public ParameterConsts() { }
	}
	class BooleanParameter : ConfigParameter {

		public BooleanParameter(string name, string defaultValue, string registryRoot, string registryKey, string iniSection)
			: base(name, defaultValue, registryRoot, registryKey, iniSection) { }

		protected override string ValidateIniParam(string value) {
			// Normalizes spelling, so "true" or "TRUE" becomes "True"; text that is not a boolean
			// makes Convert.ToBoolean throw FormatException.
			return Convert.ToBoolean(value).ToString();
		}
	}

	class AuthModeParameter : ConfigParameter {
		public AuthModeParameter(string registryRoot, string iniSection) :
				base(ParameterConsts.AUTH_MODE, ThruAuthModeConvert.ToString(ThruAuthMode.PASSWORD_BASED), registryRoot, ParameterConsts.AUTH_MODE, iniSection) { }

		protected override string ValidateIniParam(string value) {
			// The ini form is the converter's text, kept as the enum's integer value; loading
			// reverses this, accepting only 0 or 1 and throwing for any other stored number
			// instead of casting to an undefined mode.
			ThruAuthMode authMode = ThruAuthModeConvert.FromString(value);
			return ((int)authMode).ToString();
		}

		protected override string ValidateStorageParam(string value) {
			int v = Convert.ToInt32(value);
			if (v < 0 || v > 1)
				throw new ArgumentOutOfRangeException();
			return ThruAuthModeConvert.ToString((ThruAuthMode)v);
		}
	}

	class ThruServerUrlParameter : ConfigParameter {
		public ThruServerUrlParameter(string registryRoot, string iniSection) :
				base(ParameterConsts.THRU_SERVER_URL, "", registryRoot, "DefaultServer", iniSection) { }

		protected override string ValidateIniParam(string value) {
			if (CollectionUtils.Is.NullOrEmpty(value))
				throw new ArgumentException("Thru server url empty");
            
            return value;
		}

		protected override void SaveToStorage(IAppConfigStorage storage, string value) {
            Uri url = new Uri(Utils.With.Schema(value, "https://"));
			
            // The server key string is written twice: as the DefaultServer value under
            // RegistryRoot and as the name of the subkey that holds ServerURL.
            ServerKey DefaultServer = new ServerKey(new ConnectionParameters(url.ToString(), "", ""));
			storage.SetParam(new AppParam(RegistryRoot, "DefaultServer"), DefaultServer.ToString());
			storage.SetParam(new AppParam(RegistryRoot + @"\" + DefaultServer.ToString(), "ServerURL"), url.ToString());
		}

		protected override string LoadStorageParam(IAppConfigStorage storage) {
			// The base result serves as the subkey name written by SaveToStorage; a missing
			// ServerURL there yields an empty string.
			string DefaultServer = base.LoadStorageParam(storage);
			return storage.GetParam(new AppParam(RegistryRoot + @"\" + DefaultServer, "ServerURL"), "");
		}
	}

	class ProxyUrlParameter : ConfigParameter {
        public ProxyUrlParameter( string registryRoot, string iniSection) :
				base(ParameterConsts.PROXY_URL, "", registryRoot, ParameterConsts.PROXY_URL, iniSection) { }
				
		protected override void SaveToStorage(IAppConfigStorage storage, string value) {
            Uri url = new Uri(Utils.With.Schema(value, "http://"));
			string proxyUrl = url.Host + (url.PathAndQuery == "/" ? "" : url.PathAndQuery); // remove slash at the end
			storage.SetParam(new AppParam(RegistryRoot, "ProxyUrl"), proxyUrl);
			int proxyPort = url.Port;
			storage.SetParam(new AppParam(RegistryRoot, "ProxyPort"), proxyPort.ToString());
		}

		protected override string LoadStorageParam(IAppConfigStorage storage) {
			string proxyUrl = storage.GetParam(new AppParam(RegistryRoot, "ProxyUrl"), "");
			string proxyPort = storage.GetParam(new AppParam(RegistryRoot, "ProxyPort"), "");
			Uri url = new Uri(Utils.With.Schema(proxyUrl, "http://"));
			return url.Scheme + "://" + url.Host + ":" + proxyPort + url.PathAndQuery;
		}
	}

    class ProxyModeParameter : ConfigParameter
    {
        public ProxyModeParameter(string registryRoot, string iniSection) :
            base(ParameterConsts.PROXY_MODE, "1", registryRoot, ParameterConsts.PROXY_MODE, iniSection) { }

        protected override string ValidateIniParam(string value) {
            // Only 1, 2 and 3 are accepted from ini; non-integer text makes int.Parse throw.
            int ProxyMode = int.Parse(value);
            if ( ProxyMode >= 1
                && ProxyMode <= 3) {
                return ProxyMode.ToString();
            }
            else
                throw new ArgumentOutOfRangeException();
        }
        protected override void SaveToStorage(IAppConfigStorage storage, string value) {
            int ProxyMode = int.Parse(value);
            // Mode 3 is kept only when the ProxyUrl and ProxyPort already stored form an absolute
            // URI; otherwise the default mode, 1, is saved.
            if (ProxyMode == 3 && !IsValidProxy(storage))
                ProxyMode = int.Parse(this.DefaultValue);
            base.SaveToStorage(storage, ProxyMode.ToString());
        }

        private bool IsValidProxy(IAppConfigStorage storage) {
            string proxyUrl = storage.GetParam(new AppParam(RegistryRoot, "ProxyUrl"), "");
			string proxyPort = storage.GetParam(new AppParam(RegistryRoot, "ProxyPort"), "");
			
            try {
                // A host and port the Uri constructor rejects throw, and that is reported as not
                // valid.
                Uri url = new Uri(Utils.With.Schema(proxyUrl + ":" + proxyPort, "http://"));
				return url.IsAbsoluteUri;
			}
			catch (Exception) {
				return false;
			}
        }
    }

	class ProxyCredentialsParameter : ConfigParameter {
		private int sipherKey = 0;
		public ProxyCredentialsParameter(string registryRoot, string iniSection, int sipherKey) :
				base(ParameterConsts.PROXY_PWD, "", registryRoot, ParameterConsts.PROXY_PWD, iniSection) {
			this.sipherKey = sipherKey;
		}

		protected override void SaveToStorage(IAppConfigStorage storage, string value) {
			// Encoded with the key given at construction; LoadStorageParam decodes with the same
			// key, so both must match.
			string pass = StringUtils.SimpleStringEncoder.Encode(value, sipherKey);
			base.SaveToStorage(storage, pass);
		}

		protected override string LoadStorageParam(IAppConfigStorage storage) {
			string requireAuth = storage.GetParam(new AppParam(RegistryRoot, "RequireAuth"), "");
			// Boolean.Parse accepts only true or false text, in any case, and throws otherwise;
			// when RequireAuth is missing or false, the stored password is ignored and the empty
			// default returned.
			bool req = !CollectionUtils.Is.NullOrEmpty(requireAuth) && Boolean.Parse(requireAuth);
			if (req) {
				string pass = base.LoadStorageParam(storage);
				pass = StringUtils.SimpleStringEncoder.Decode(pass, sipherKey);
				return pass;
			} else
				return DefaultValue;
		}
	}

	class ProxyLoginParameter : ConfigParameter {
		public ProxyLoginParameter(string registryRoot, string iniSection) :
				base(ParameterConsts.PROXY_LOGIN, "", registryRoot, ParameterConsts.PROXY_LOGIN, iniSection) { }

		protected override void SaveToStorage(IAppConfigStorage storage, string value) {
			// Any non-empty login marks RequireAuth as True and an empty one as False; the
			// credentials parameter reads this flag too.
			if (value != "")
				storage.SetParam(new AppParam(RegistryRoot, "RequireAuth"), "True");
			else
				storage.SetParam(new AppParam(RegistryRoot, "RequireAuth"), "False");
			base.SaveToStorage(storage, value);
		}

		protected override string LoadStorageParam(IAppConfigStorage storage) {
			string requireAuth = storage.GetParam(new AppParam(RegistryRoot, "RequireAuth"), "");
			// Without a true RequireAuth flag the stored login is ignored and the empty default
			// returned.
			bool req = !CollectionUtils.Is.NullOrEmpty(requireAuth) && Boolean.Parse(requireAuth);
			if (req) {
				return base.LoadStorageParam(storage);
			} else
				return DefaultValue;
		}
	}

	class TicketServerUrlParameter : ConfigParameter {
		public TicketServerUrlParameter(string registryRoot, string iniSection) :
				base(ParameterConsts.TICKET_SERVER_URL, "", registryRoot, ParameterConsts.TICKET_SERVER_URL, iniSection) { }

		protected override string ValidateIniParam(string value) {
			if(CollectionUtils.Is.NullOrEmpty(value))
				throw new ArgumentException("ticket server url emty");
			Uri url = new Uri(Utils.With.Schema(value, "http://"));
			return url.ToString();
		}
	}

	class DefaultExpirationIntervalParameter : ConfigParameter {
		public DefaultExpirationIntervalParameter(string registryRoot, string iniSection) :
				base(ParameterConsts.EXPIRATION_INTERVAL, "7", registryRoot, ParameterConsts.EXPIRATION_INTERVAL, iniSection) { }

		private static string ValidateParam(string value) {
			// Ini and stored values must be whole numbers from 1 to 365; "07" comes back as "7",
			// while 0 or 366 throw.
			int v = int.Parse(value);
			if (v >= 1 && v <= 365) {
				return v.ToString();
			}
			else
				throw new ArgumentOutOfRangeException();
		}

		protected override string ValidateIniParam(string value) {
			return ValidateParam(value);
		}

		protected override string ValidateStorageParam(string value) {
			return ValidateParam(value);
		}
	}

	class LogLevelParameter : ConfigParameter {
		public LogLevelParameter(string registryRoot, string iniSection, string key)
			: base(key, "DEBUG", registryRoot, key, iniSection) { }

		protected override string ValidateIniParam(string value) {
			return LoggingUtils.CorrectLogLevel(value);
		}

		protected override string ValidateStorageParam(string value) {
			return LoggingUtils.CorrectLogLevel(value);
		}
	}

	class LogMaxFileSizeParameter : ConfigParameter {
		public LogMaxFileSizeParameter(string registryRoot, string iniSection, string key)
			: base(key, "300KB", registryRoot, key, iniSection) { }
	}

	class LogMaxRollBackupsParameter : ConfigParameter {
		public LogMaxRollBackupsParameter(string registryRoot, string iniSection, string key)
			: base(key, "1", registryRoot, key, iniSection) { }

		private static string ValidateParam(string value) {
			// Any integer from zero upward is kept, so zero is allowed; negative values throw.
			int v = int.Parse(value);
			if (v < 0)
				throw new ArgumentOutOfRangeException();
			return v.ToString();
		}

		protected override string ValidateIniParam(string value) {
			return ValidateParam(value);
		}

		protected override string ValidateStorageParam(string value) {
			return ValidateParam(value);
		}
	}
}
