/*
 * Wraps the web service calls the sent list needs for one distribution: expiring it, deleting it,
 * reloading it and loading its attachments. Every call resolves a web service for the
 * distribution's own server through the injected factory, so one instance can serve distributions
 * from several servers.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Distribution;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.TransferManager.Distribution
{
	public class DistributionUtils : IDistributionUtils
	{
		private IFTHWebServiceFactory factory;

		public DistributionUtils(IFTHWebServiceFactory factory)
		{
			this.factory = factory;
		}

		private IFTHWebService GetWS(IServerKey server)
		{
			return factory.CreateWebService(server);
		}

		/// <summary>
		/// Moves any time of day to 23:59:00 on the same date. Seconds and milliseconds are
		/// dropped, and the result has an unspecified DateTimeKind.
		/// </summary>
		public static DateTime CorrectDateTime(DateTime dt)
		{
			return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 0);
		}

		#region IDownloadUtils Members

		public NORSALIO.Common.UniversalDateTime ExpireNow(IDistributionInfo distribution)
		{
			DateTime now = GetWS(distribution.Key.Server).ExpireDistributionsNow(new int[] { distribution.Id });
			// The time returned by the server is wrapped as UTC.
			return Common.UniversalDateTime.UTC(now);
		}

		public void DeleteDistribution(IDistributionInfo info)
		{
			try
			{
				GetWS(info.Key.Server).DeleteDistribution(info.Id);
			}
			catch (WS.Exceptions.ServerExceptions.DistributionNotExistsServerException) // Thrown when the distribution no longer exists. As delete was called, ignore this exception
			{
			}
		}

		public List<IAttachment> LoadAttachments(IDistributionInfo distribution)
		{
			IFTHWebService WS = GetWS(distribution.Key.Server);
			NORSALIOFolderData[] folders = WS.GetDistributionFolders(distribution.Id);
			NORSALIOFileData[] files = WS.GetDistributionFiles(distribution.Id);
			// One service instance serves both calls. The list is sized for folders plus files,
			// and folders are added first.
			List<IAttachment> attachments = new List<IAttachment>(folders.Length + files.Length);

			foreach (NORSALIOFolderData folder in folders)
			{
				attachments.Add(new RemoteAttachment(THRUFolder.FromData(folder)));
			}

			foreach (NORSALIOFileData file in files)
			{
				attachments.Add(new RemoteAttachment(THRUFile.FromData(file)));
			}

			return attachments;
		}

		public NORSALIODistributionData Reload(IDistributionInfo distribution)
		{
			return GetWS(distribution.Key.Server).GetDistribution(distribution.Id);
		}

		#endregion IDownloadUtils Members
	}
}
