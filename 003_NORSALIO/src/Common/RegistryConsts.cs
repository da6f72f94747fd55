namespace NORSALIO.Common
{
	/// <summary>
    ///  Contains static values of field names in the registry
	/// </summary>
	public class RegistryConsts
	{
		// describes the registry branch that constains application configuration parameters
		public const string NORSALIO_REGISTRY_KEY = @"Software\THRU\Client";
		// field that stores the installation path
		public const string NORSALIO_INSTALLATION_PATH_FIELD = "InstallationPath";
		// describes the field where the preview pane status is stored
		public const string PREVIEW_PANE_STATUS_FIELD = "PreviewPane";
		// field that stores the distribution folder name
		public const string MY_DISTRIB_NAME_FIELD = "MyDistribFolderName";
		// field that stores the distribution folder entry ID
		public const string MY_DISTRIB_ENTRYID_FIELD = "MyDistribFolderEntryID";

		/// <summary>
		/// As with every constant here, the string is the name already stored in the registry;
		/// changing it leaves existing settings unread.
		/// </summary>
		public const string NOTIFY_ON_CLOSE_FIELD = "LocalSaveNotifications";
		
		// describes the time interval between checks for structure updates
		public const string CACHE_RELOAD_INTERVAL_FIELD = "DistReloadTimeout";

		public const string RESTRICT_ATTACHMENTS_FIELD = "AttachmentOption";
		
		// describes the registry branch that constains user connections configuration parameters
		public const string NORSALIO_CONNECTIONS_KEY = @"Software\THRU\Client\Connections";
		// field that stores the user's default connection
		public const string DEFAULT_SERVER_FIELD = "DefaultServer";
		// field that stores the user's connection url  
		// this is NOT a part of default "configuration" root, since it is local for every user
		public const string SERVER_URL_FIELD = "ServerURL";

		/// <summary>
		/// A subkey name, not a value name; PROXY_CONFIG_KEY and TICKET_SERVER_URL_KEY name the
		/// same "Connections" subkey.
		/// </summary>
		public const string PROXY_CONFIG_KEY = "Connections";

		public const string TICKET_SERVER_URL_KEY = "Connections";
		
		// field that stores the authentication mode
		public const string AUTH_MODE_FIELD = "AuthMode";
		// field that dictates if the cover page is not editable (true) or editable (false)
		public const string CP_NOT_EDITABLE_FIELD = "DisableCPEdit";
		
		// the URL of ticket server
		public const string TICKET_SERVER_URL_FIELD = "TicketServerUrl";
		
		// specifies the default content expiration time for files sent with POWER ACTIONS
		public const string EXPIRATION_INTERVAL_FIELD = "DefaultExpirationInterval";

		public const string NEW_EXPLORER_NOTIFICATIONS_FIELD = "NewExplorerNotifications";
		/// <summary>
		/// A separate value from NEW_EXPLORER_NOTIFICATIONS_FIELD, so the two settings are stored
		/// independently.
		/// </summary>
		public const string NEW_EXPLORER_NOTIFICATIONS_FIELD_COM = "NewExplorerNotificationsCom";
		// field that store the connection type for the proxy service
		public const string PROXY_SERVICE_CONNECTION_TYPE_FLD = "ProxyMode";
		// name of the address field for proxy access
		public const string PROXY_ADDRESS_FLD = "ProxyUrl";
		// field name for storing proxy port
		public const string PROXY_PORT_FLD = "ProxyPort";
		// name of the check box field for proxy access
		public const string PROXY_IS_REQUIRE_AUTH_FLD = "RequireAuth";
		// field where username is stored for proxy server access
		public const string PROXY_USERNAME_FLD = "ProxyLogin";
		// field where password is store for proxy server access
		public const string PROXY_PASSWORD_FLD = "ProxyCredentials";

		public const string OUTBOX_FOLDER_PATH = "CustomOutboxFolderPath";
		public const string IS_CUSTOM_OUTBOX = "CustomOutbox";

		// transfer manager log parameters
		public const string TRANSFER_MANAGER_LOG_LEVEL = "TmLogLevel";
		/// <summary>
		/// Outlook counterparts of the Tm values; each is its own registry value, so the two logs
		/// are configured independently.
		/// </summary>
		public const string OUTLOOK_LOG_LEVEL = "OutlookLogLevel";
		public const string TRANSFER_MANAGER_LOG_MAX_FILE_SIZE = "TmLogMaxFileSize";
		public const string OUTLOOK_LOG_MAX_FILE_SIZE = "OutlookLogMaxFileSize";
		public const string TRANSFER_MANAGER_LOG_MAX_ROLL_BACKUPS = "TmLogMaxRollBackups";
		public const string OUTLOOK_LOG_MAX_ROLL_BACKUPS = "OutlookLogMaxRollBackups";

		// debug params
		public const string DEBUG_PARAMS = "DebugParams";
	}
}
