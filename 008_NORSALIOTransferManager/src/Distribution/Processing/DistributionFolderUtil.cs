using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using NORSALIO.Common.Exceptions;
using NORSALIO.Config;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	/// <summary>
	/// Finds and makes the folders where the attachments of a distribution are uploaded: the outbox
	/// (by default "Outbox" in the user's home folder) and one folder per distribution in it.
	/// </summary>
	public class DistributionFolderUtil
	{
		private const string DEFAULT_OUTBOX = "Outbox";

		public void EnsureUserHomeFolderExists(IFTHWebService service)
		{
			HomeFolder(service);
		}

		public string IdentifyOutbox(IConfigurationModel config, IFTHWebService service)
		{
			if (config.IsCustomOutbox) return config.OutboxFolderPath;
			return @"\" + service.GetRootFolder().Name + @"\" + HomeFolder(service).Name + @"\" + DEFAULT_OUTBOX;
		}

		/// <summary>
		/// The outbox path resolved from the root; its missing folders are made.
		/// </summary>
		public NORSALIOFolderData CreateOutbox(string outboxPath, IFTHWebService service)
		{
			try
			{
				List<NORSALIOFolderData> resolved = new PathResolver(service).ResolveFolder(outboxPath);
				return resolved[resolved.Count - 1];
			}
			catch (PathResolutionException e)
			{
				if (e.ResolvedPath.Count == 0) throw new OutboxCreationException(e);
				NORSALIOFolderData folder = e.ResolvedPath[e.ResolvedPath.Count - 1];
				foreach (string name in e.NotResolvedPath)
				{
					folder = CreateFolder(folder, name, service);
				}
				return folder;
			}
		}

		/// <summary>
		/// The folder, or null when it is no longer on the server.
		/// </summary>
		public NORSALIOFolderData CheckFolderExists(int folderId, IFTHWebService service)
		{
			try
			{
				NORSALIOFolderData folder = service.GetFolder(folderId);
				return folder.IsDeleted ? null : folder;
			}
			catch (SoapException)
			{
				return null;
			}
		}

		/// <summary>
		/// A new folder in the outbox named after the subject; a taken name gets a number.
		/// </summary>
		public NORSALIOFolderData CreateDistributionFolder(string subject, NORSALIOFolderData outbox, IFTHWebService service)
		{
			string name = subject;
			for (int i = 2; ; i++)
			{
				try
				{
					return CreateFolder(outbox, name, service);
				}
				catch (FolderCreationException e)
				{
					ServerError error = e.InnerException as ServerError;
					if (error == null || !error.FolderAlreadyExists) throw;
					name = string.Format("{0} ({1})", subject, i);
				}
			}
		}

		private static NORSALIOFolderData CreateFolder(NORSALIOFolderData parent, string name, IFTHWebService service)
		{
			try
			{
				return service.CreateFolder(parent.FolderID, name);
			}
			catch (SoapException e)
			{
				ServerError error = ServerError.FromSoap(e);
				throw new FolderCreationException(error, error.AccessDenied ? NORSALIOPermissions.CREATE : 0);
			}
		}

		private static NORSALIOFolderData HomeFolder(IFTHWebService service)
		{
			try
			{
				NORSALIOUserData user = service.GetUser(service.GetSessionData().UserID);
				return service.GetFolderByName(service.GetRootFolder().FolderID, user.Name);
			}
			catch (SoapException e)
			{
				throw new NoHomeFolderException(ServerError.FromSoap(e));
			}
		}
	}
}
