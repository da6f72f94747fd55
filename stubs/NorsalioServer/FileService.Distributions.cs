// Stand-in for the file-transfer server (stubs/NorsalioServer): users, groups and distributions
// (sent files and folders with recipients and an expiry date).
using System;
using System.Collections.Generic;
using System.Linq;
using NORSALIO.WS;

namespace NorsalioServer
{
	public partial class FileService
	{
		private const int TO = 1, CC = 2, BCC = 3;

		#region Users

		private NORSALIOUserData UserOut(Account a)
		{
			NORSALIOUserData u = a.Data;
			string fullName = ((u.FirstName ?? "") + " " + (u.LastName ?? "")).Trim();
			return new NORSALIOUserData
			{
				UserID = u.UserID, Name = u.Name, FirstName = u.FirstName, LastName = u.LastName, Email = u.Email,
				Role = u.Role, Active = u.Active, Deleted = u.Deleted, HomeFolderID = u.HomeFolderID,
				FullName = fullName.Length > 0 ? fullName : u.Name, SortableName = u.LastName ?? u.Name
			};
		}

		public NORSALIOUserData GetUser(Guid sessionID, int userID)
		{
			return UserOut(UserById(userID));
		}

		public NORSALIOUserGroupData GetUserGroup(Guid sessionID, int userGroupID)
		{
			NORSALIOUserGroupData g = S.Groups.Find(x => x.UserGroupID == userGroupID);
			if (g == null) throw new ServerFault(ServerErrorCode.USER_GROUP_NOT_EXISTS, "User group does not exist.");
			return g;
		}

		#endregion

		#region Distributions

		private Distribution OwnDistribution(int distributionID)
		{
			Distribution d = S.Distributions.Find(x => x.Data.DistributionID == distributionID && x.Data.UserID == caller.Data.UserID);
			if (d == null) throw new ServerFault(ServerErrorCode.DISTRIBUTION_NOT_EXISTS, "Distribution does not exist.");
			return d;
		}

		private NORSALIORecipientData[] RecipientsOf(int distributionID, int recipientType)
		{
			return S.Recipients.Where(r => r.DistributionID == distributionID && r.RecipientType == recipientType).ToArray();
		}

		private NORSALIODistributionData Out(Distribution d)
		{
			NORSALIODistributionData x = d.Data;
			return new NORSALIODistributionData
			{
				DistributionID = x.DistributionID, UserID = x.UserID, Subject = x.Subject, Message = x.Message,
				SecureMessage = x.SecureMessage, Password = x.Password, DateSent = x.DateSent, DateExpires = x.DateExpires,
				Notify = x.Notify, Collected = S.Recipients.Any(r => r.DistributionID == x.DistributionID && r.Collected),
				IsExpired = x.DateExpires.ToUniversalTime() <= DateTime.UtcNow,
				ToRecipients = RecipientsOf(x.DistributionID, TO), CcRecipients = RecipientsOf(x.DistributionID, CC),
				BccRecipients = RecipientsOf(x.DistributionID, BCC)
			};
		}

		private IEnumerable<Distribution> OwnDistributions()
		{
			return S.Distributions.Where(d => d.Data.UserID == caller.Data.UserID).OrderByDescending(d => d.Data.DateSent);
		}

		public NORSALIODistributionData GetDistribution(Guid sessionID, int distributionID)
		{
			return Out(OwnDistribution(distributionID));
		}

		public NORSALIODistributionData[] GetDistributions(Guid sessionID, int index, int length)
		{
			return Page(OwnDistributions(), index, length).Select(Out).ToArray();
		}

		public NORSALIOFolderData[] GetDistributionFolders(Guid sessionID, int distributionID)
		{
			return OwnDistribution(distributionID).FolderIDs.Select(id => Out(Folder(id))).ToArray();
		}

		public NORSALIOFileData[] GetDistributionFiles(Guid sessionID, int distributionID)
		{
			return OwnDistribution(distributionID).FileIDs.Select(id => Out(File(id))).ToArray();
		}

		public NORSALIODistributionData CreateDistribution2(Guid sessionID, string subject, string message, string secureMessage,
			string password, DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList,
			string[] bccEmailList, int[] folderIDList, int[] fileIDList)
		{
			CheckRecipients(toEmailList, ccEmailList, bccEmailList);
			Distribution d = new Distribution();
			foreach (int id in folderIDList ?? new int[0])
			{
				Need(Folder(id), DISTRIBUTE);
				d.FolderIDs.Add(id);
			}
			foreach (int id in fileIDList ?? new int[0])
			{
				Need(Folder(File(id).ParentFolderID), DISTRIBUTE);
				d.FileIDs.Add(id);
			}
			d.Data = new NORSALIODistributionData
			{
				DistributionID = store.NewId(), UserID = caller.Data.UserID, Subject = subject, Message = message,
				SecureMessage = secureMessage, Password = password, DateSent = DateTime.UtcNow,
				DateExpires = expire.ToUniversalTime(), Notify = notify
			};
			AddRecipients(d, toEmailList, TO);
			AddRecipients(d, ccEmailList, CC);
			AddRecipients(d, bccEmailList, BCC);
			S.Distributions.Add(d);
			foreach (int id in d.FolderIDs) Log(id, 0, 9, "Folder distributed");
			foreach (int id in d.FileIDs) Log(File(id).ParentFolderID, id, 9, "File distributed");
			return Out(d);
		}

		/// <summary>Every address is checked before anything is stored, so a refused call leaves nothing.</summary>
		private static void CheckRecipients(params string[][] lists)
		{
			foreach (string email in lists.Where(l => l != null).SelectMany(l => l))
				if (string.IsNullOrEmpty(email) || email.IndexOf('@') <= 0)
					throw new ServerFault(ServerErrorCode.INVALID_EMAIL_ADDRESS, "Invalid email address: " + email);
		}

		private void AddRecipients(Distribution d, string[] emails, int recipientType)
		{
			foreach (string email in emails ?? new string[0])
				S.Recipients.Add(new NORSALIORecipientData
				{
					RecipientID = store.NewId(), DistributionID = d.Data.DistributionID, Email = email, RecipientType = recipientType
				});
		}

		public void ModifyDistribution(Guid sessionID, int distributionID, int[] removeFolderIDList, int[] removeFileIDList,
			int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, DateTime dateExpire)
		{
			Distribution d = OwnDistribution(distributionID);
			CheckRecipients(addToEmailList, addCCEmailList, addBCCEmailList);
			foreach (int id in removeFolderIDList ?? new int[0]) d.FolderIDs.Remove(id);
			foreach (int id in removeFileIDList ?? new int[0]) d.FileIDs.Remove(id);
			foreach (int id in removeRecipientIDList ?? new int[0])
				S.Recipients.RemoveAll(r => r.RecipientID == id && r.DistributionID == distributionID);
			AddRecipients(d, addToEmailList, TO);
			AddRecipients(d, addCCEmailList, CC);
			AddRecipients(d, addBCCEmailList, BCC);
			d.Data.DateExpires = dateExpire.ToUniversalTime();
		}

		public void DeleteDistribution(Guid sessionID, int distributionID)
		{
			Distribution d = OwnDistribution(distributionID);
			S.Recipients.RemoveAll(r => r.DistributionID == distributionID);
			S.Distributions.Remove(d);
		}

		public void ExpireDistributions(Guid sessionID, int[] distributionIDList, DateTime dateExpire)
		{
			foreach (int id in distributionIDList ?? new int[0])
				OwnDistribution(id).Data.DateExpires = dateExpire.ToUniversalTime();
		}

		public DateTime ExpireDistributionsNow(Guid sessionID, int[] distributionIDList)
		{
			DateTime now = DateTime.UtcNow;
			ExpireDistributions(sessionID, distributionIDList, now);
			return now;
		}

		#endregion
	}
}
