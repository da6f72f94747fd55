/*
 * Synthetic root folder for a THRU server. It starts with placeholder folder data and a display
 * name built from the server key, and swaps in real root data when UpdateFromServer succeeds. A
 * flag records whether the last load succeeded; while it is false, file and folder listings return
 * empty arrays instead of querying the base class. Access-denied server errors become
 * RootFolderInaccessibleException, and all other errors propagate.
 */
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common;
using NORSALIO.WS;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Model.THRU
{
	public class THRURootFolder : THRUFolder
	{

		private string generatedName;
		private bool successfullyLoaded = true;

		private THRURootFolder(NORSALIOFolderData data, IModelEntryKey entryKey, string generatedName) : base(data, entryKey)
		{
			this.generatedName = generatedName;
		}

		public static THRURootFolder Create(IServerKey server)
		{
            // Precondition: the server key must not be the default one. This is checked only in
            // debug builds.
            System.Diagnostics.Debug.Assert(!server.IsDefault);
            NORSALIOFolderData folder = FakeFolderData();
			return new THRURootFolder(folder, THRUFolderKey.FromData(folder), GenerateName(server));
		}

		public override string DisplayName
		{
			get
			{
				return generatedName;
			}
		}

		public void UpdateName(IServerKey server)
		{
			generatedName = GenerateName(server);
		}

		public override void UpdateFromServer(IFTHWebService service)
		{
			try
			{
				// The flag is cleared first, so if GetRootFolder throws, Loaded stays false and
				// the listings below return empty arrays.
				successfullyLoaded = false;
				data = service.GetRootFolder();
				successfullyLoaded = true;
			}
			catch (ServerError error)
			{
				if (error.AccessDenied)
				{
					throw new RootFolderInaccessibleException();
				}
				else
				{
					throw;
				}
			}
		}

		public bool Loaded
		{
			get
			{
				return successfullyLoaded;
			}
		}

		public override NORSALIOFileData[] GetFiles(IFTHWebService service, int offset, int length)
		{
			return successfullyLoaded ? base.GetFiles(service, offset, length) : new NORSALIOFileData[0];
		}

		public override NORSALIOFolderData[] GetFolders(IFTHWebService service, int offset, int length)
		{
			return successfullyLoaded ? base.GetFolders(service, offset, length) : new NORSALIOFolderData[0];
		}
		
		private static NORSALIOFolderData FakeFolderData()
		{
			NORSALIOFolderData data = new NORSALIOFolderData();
			data.FolderID = -1;
			data.Name = "FOLDERS";
			data.FolderType = 1;
			data.EffectivePermission = 0;
			data.IsDeleted = false;
            return data;
		}

		/// <summary>
		/// For a ServerKey whose server name is "alpha", this gives "THRU Server (alpha)". An SSO
		/// key with ticket server "alpha" gives "THRU Server (via alpha)". A null or empty name
		/// leaves plain "THRU Server".
		/// </summary>
		private static string GenerateName(IServerKey server)
		{
			string result = "THRU Server";
            string serverName = null;
            server.Accept(new ServerKeyTypeDispatcher(delegate(ServerKey key)
			{
				serverName = WsUrlUtils.GetServerName(key.ToString());
			},
			delegate(SsoServerKey key)
			{
				serverName = WsUrlUtils.GetServerName(key.TicketServerUrl);
				if (!Common.CollectionUtils.Is.NullOrEmpty(serverName))
				{
					serverName = "via " + serverName;
				}
			}));
			if (!Common.CollectionUtils.Is.NullOrEmpty(serverName)) 
			{
				result += " (" + serverName + ")";
			}
			return result;
		}
	}
}
