/*
 * Wraps Outlook mail item work for the distribution add-in: reading recipients, subject, body and
 * expiry, creating items of the custom message classes, and moving and deleting items.
 * Collaborators arrive through write-only properties, and each must be set before any method that
 * uses it runs. Recipient addresses flow from a traverser into a collector and are then
 * deduplicated per recipient type. Every new item passes through CreateNewItem, which checks the
 * item's form version against the product version and deletes the item when they differ.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using log4net;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Common;
using NORSALIO.Platform;
using MSOUTLOOK = Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Main.Form.Filters;

namespace NORSALIO.Outlook.Main.Form
{
	public class ItemUtils : IItemUtils, IDisposable
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ItemUtils));

		#region DI

		private IFolderLookup folderLookup;
		private IRecipientsConverter converter;
		private IRdoObjectsAccessor rdoObjectsAccessor;
		private IFTHMailItemUtil mailItemUtil;
		private MSOUTLOOK.Application application;
		/// <summary>
		/// Used by GetRecipientAddresses, GetProcessedBody and ResolveRecipients; while it is unset
		/// those calls have no accessor to work with.
		/// </summary>
		private ISafeMailItemPropertyAccessor itemPropertyAccessor=null; 
		private Config.IConfigurationManager config;

		public ISafeMailItemPropertyAccessor ItemPropertyAccessor
		{
			set { itemPropertyAccessor = value; }
		}

		public IFolderLookup FolderLookup
		{
			set { folderLookup = value; }
		}

		public IRecipientsConverter Converter
		{
			set { converter = value; }
		}

		public IRdoObjectsAccessor RdoObjectsAccessor
		{
			set { rdoObjectsAccessor = value; }
		}

		public IFTHMailItemUtil NORSALIOMailItemUtil
		{
			set { mailItemUtil = value; }
		}

		public MSOUTLOOK.Application Application
		{
			set { application = value; }
		}

		public Config.IConfigurationManager Config
		{
			set { config = value; }
		}

		#endregion

		#region Generic

		public PropertyType GetPropertyValue<PropertyType>(MSOUTLOOK._MailItem item, string propName)
		{
			return mailItemUtil.GetPropertyValue<PropertyType>(item, propName);
		}

		public void SetPropertyValue<PropertyType>(MSOUTLOOK._MailItem item, string propName, PropertyType value)
		{
			mailItemUtil.SetPropertyValue(item, propName, value);
		}

		#endregion

		#region Recipients

		/// <summary>
		/// Keys are recipient type codes. Each list keeps first occurrences in order and drops
		/// nulls, so ["a","b","a",null] becomes ["a","b"]. The collector receives this instance so
		/// it can call back into these helpers.
		/// </summary>
		public Dictionary<int, IList<string>> GetRecipientAddresses(MSOUTLOOK._MailItem item)
		{
			IRecipientsTraverser traverser = CreateRecipientsTraverser(itemPropertyAccessor);
			IRecipientsCollector collector = CreateRecipientsCollector(item, this);
			traverser.TraverseRecipients(item, collector);
			
			Dictionary<int, IList<string>> filtered = new Dictionary<int, IList<string>>();
			foreach (int type in collector.Recipients.Keys)
			{
				filtered.Add(type, FilterDuplicateAddresses(collector.Recipients[type]));
			}

			return filtered;
		}

		/// <summary>
		/// Virtual factory, so a subclass can supply its own collector or traverser without
		/// changing GetRecipientAddresses.
		/// </summary>
		protected virtual IRecipientsCollector CreateRecipientsCollector(MSOUTLOOK._MailItem item, ItemUtils itemUtils)
		{
			return new RecipientsCollector(item, itemUtils);
		}

		protected virtual IRecipientsTraverser CreateRecipientsTraverser(ISafeMailItemPropertyAccessor accessor)
		{
			return new RecipientsTraverser(accessor);
		}

		/// <summary>
		/// Matching uses default string equality, so it is case-sensitive: "A@x" and "a@x" both
		/// survive.
		/// </summary>
		private static IList<string> FilterDuplicateAddresses(IList<string> addresses)
		{
			Collection<string> uniqueAddresses = new Collection<string>();
			List<string> filteredAddresses = new List<string>();
			foreach (string address in addresses)
			{
				if (null == address)
					continue;

				if (!uniqueAddresses.Contains(address))
				{
					filteredAddresses.Add(address);
					uniqueAddresses.Add(address);
				}
			}
			return filteredAddresses;
		}

		#endregion

		#region Moving

		public MSOUTLOOK._MailItem MoveToDrafts(MSOUTLOOK._MailItem mailItem)
		{
			MSOUTLOOK.MAPIFolder folder = GetActualDrafts();
			using (Com.Object(folder))
			{
				return MoveToFolder(folder, mailItem);
			}
		}

		/// <summary>
		/// Finds the folder Outlook really saves into by saving a temporary item and reading its
		/// Parent. The finally block deletes that item even when reading Parent throws.
		/// CreateNORSALIOItem also validates the lookup folder and the form version, so those
		/// failures surface here.
		/// </summary>
		private MSOUTLOOK.MAPIFolder GetActualDrafts()
		{
			MSOUTLOOK._MailItem item = CreateNORSALIOItem();
			using (Com.Object(item))
			{
				try
				{
					item.Save();
					return (MSOUTLOOK.MAPIFolder)item.Parent;
				}
				finally
				{
					DeleteItem(item);
				}
			}
		}

		public MSOUTLOOK._MailItem MoveToTHRUFolder(MSOUTLOOK._MailItem mailItem)
		{
			folderLookup.GetTHRUFolder().Validate();
			return MoveToFolder(folderLookup.GetTHRUFolder().Folder, mailItem);
		}

		/// <summary>
		/// Reads the text that FillAndMove stores under "ProtectedMessage" and converts it from
		/// plain text to HTML.
		/// </summary>
		public string GetProtectedMessage(MSOUTLOOK._MailItem item)
		{
			string message = mailItemUtil.GetPropertyValue<string>(item, "ProtectedMessage");
			return StringUtils.PlainText.ToHtml(message);
		}

		/// <summary>
		/// When the item already sits in the target folder it is returned as is. Otherwise the
		/// object returned by Move is handed back, and callers must use that object rather than the
		/// one they passed in.
		/// </summary>
		private static MSOUTLOOK._MailItem MoveToFolder(MSOUTLOOK.MAPIFolder folder, MSOUTLOOK._MailItem mailItem)
		{
			MSOUTLOOK.MAPIFolder parent = (MSOUTLOOK.MAPIFolder)mailItem.Parent;
			if (parent.EntryID.Equals(folder.EntryID))
				return mailItem;
			return (MSOUTLOOK._MailItem)mailItem.Move(folder);
		}

		#endregion

		#region ReadData

		public string GetSubject(MSOUTLOOK._MailItem item)
		{
			string subject = item.Subject;
			if (subject == null)
				subject = "";
			return subject;
		}

		/// <summary>
		/// Only saved items go through the Redemption lookup. A null result or any exception, which
		/// is logged at debug level, falls back to the address entry's own Address.
		/// </summary>
		public string GetSmtpAddress(MSOUTLOOK._MailItem item, ISafeAddressEntry addressEntry)
		{
			if (item.Saved)
			{
				try
				{
					Redemption.RDOAddressEntry rdoAddressEntry = rdoObjectsAccessor.GetRdoAddressEntry(item, addressEntry.EntryID);
					if (rdoAddressEntry != null)
					{
						return rdoAddressEntry.SMTPAddress;
					}
				}
				catch (Exception ex)
				{
					log.Debug("Filed GetSmtpAddress", ex);
				}
			}
			return addressEntry.Address;
		}

		public UniversalDateTime GetExpireDate(MSOUTLOOK._MailItem item)
		{
			DateTime date = item.ExpiryTime;
			// Keeps only the date of the expiry time: an expiry at 10:15 becomes 23:59:59 on that
			// same day.
			return new UniversalDateTime(new DateTime(date.Year, date.Month, date.Day, 23, 59, 59), true);
		}

		/// <summary>
		/// HTML bodies are processed, stripped of Outlook spans and filtered. Plain bodies are
		/// converted to HTML. Any other format leaves the body empty. Every result then goes
		/// through the ISO-8859-1 conversion.
		/// </summary>
		public string GetProcessedBody(MSOUTLOOK._MailItem item)
		{
			MSOUTLOOK.OlBodyFormat bodyFormat = item.BodyFormat;
			string body = "";
			if (bodyFormat == MSOUTLOOK.OlBodyFormat.olFormatHTML)
			{
				body = MessageBodyProcessor.ProcessHTMLBody(itemPropertyAccessor.GetHTMLBody(item));
				body = MessageBodyProcessor.RemoveOLSpan(body);
				HtmlFilter filter = new HtmlFilter();
				body = filter.Filter(body);
			}
			if (bodyFormat == MSOUTLOOK.OlBodyFormat.olFormatPlain)
			{
				body = StringUtils.PlainText.ToHtml(itemPropertyAccessor.GetBody(item));
			}
			return MessageBodyProcessor.ConvertFromUnicodeToISO88591(body);
		}

		#endregion

		#region Item lookup

		/// <summary>
		/// Returns null for a null or empty id, when the lookup throws a COMException, or when the
		/// item found is not a mail item.
		/// </summary>
		public MSOUTLOOK._MailItem FindItemByEntryId(string entryId)
		{
			if (CollectionUtils.Is.NullOrEmpty(entryId))
				return null;
			MSOUTLOOK.NameSpace session = application.Session;
			using (Com.Object(session))
			{
				try
				{
					return session.GetItemFromID(entryId, Type.Missing) as MSOUTLOOK._MailItem;
				}
				catch (COMException)
				{
					return null;
				}
			}
		}
		#endregion

		#region Create move and delete

		/// <summary>
		/// The item is saved before its Redemption object is fetched. Any failure, the save
		/// included, is logged and swallowed, so callers get no sign that the deletion did not
		/// happen.
		/// </summary>
		public void DeleteItem(MSOUTLOOK._MailItem item)
		{
			try
			{
				item.Save();
				Redemption.RDOMail rdoMail = rdoObjectsAccessor.GetRdoItem(item);
				if (rdoMail != null)
				{
					using (Com.Object(rdoMail))
					{
						rdoMail.Delete();
					}
				}
			} 
			catch (Exception ex)
			{
				log.Error("Failed to delete item", ex);
			}
		}

		/// <summary>
		/// An id that resolves to no mail item is ignored without error.
		/// </summary>
		public void DeleteItem(string entryId)
		{
			MSOUTLOOK._MailItem item = FindItemByEntryId(entryId);
			if (item != null)
			{
				using (Com.Object(item))
				{
					DeleteItem(item);
				}
			}
		}

		/// <summary>
		/// Recomputed on every read from the configured interval, so each call measures from the
		/// current time.
		/// </summary>
		private UniversalDateTime DefaultExpirationDate
		{
			get { return ExpirationDate.FromNow(config.DefaultExpirationInterval); }
		}

		/// <summary>
		/// The THRU folder is validated even though the item is created in the drafts folder. The
		/// returned item is not wrapped, so the caller owns it.
		/// </summary>
		public MSOUTLOOK._MailItem CreateNORSALIOItem()
		{
			folderLookup.GetTHRUFolder().Validate();
			MSOUTLOOK.MAPIFolder parent = folderLookup.GetDraftsFolder();
			using (Com.Object(parent))
			{
				MSOUTLOOK.Items items = parent.Items;
				using (Com.Object(items))
				{
					MSOUTLOOK._MailItem item = CreateNewItem(items, "IPM.Note.THRU Message");
					item.ExpiryTime = DefaultExpirationDate.LocalTime;
					return item;
				}
			}
		}

		/// <summary>
		/// The unfilled item is scoped here, and the caller receives the moved item that
		/// FillAndMove returns.
		/// </summary>
		public MSOUTLOOK._MailItem CreateNORSALIOEditItem(IDistributionInfo distribution)
		{
			folderLookup.GetTHRUFolder().Validate();
			MSOUTLOOK.MAPIFolder folder = folderLookup.GetTHRUFolder().Folder;
			MSOUTLOOK.Items items = folder.Items;
			using (Com.Object(items))
			{
				MSOUTLOOK._MailItem item = CreateNewItem(items, "IPM.Note.Edit THRU Message");
				using(Com.Object(item))
				{
					return FillAndMove(item, distribution, folder);
				}
			}
		}

		/// <summary>
		/// Recipients are added as To, Cc and Bcc and resolved without showing a dialog. The item
		/// is saved before Move. Attachments and the protected message are written after the move,
		/// onto the object that is returned.
		/// </summary>
		private MSOUTLOOK._MailItem FillAndMove(MSOUTLOOK._MailItem item, IDistributionInfo distribution, MSOUTLOOK.MAPIFolder folder)
		{
			converter.AddRecipients(item, distribution.Recipients.To, (int)MSOUTLOOK.OlMailRecipientType.olTo);
			converter.AddRecipients(item, distribution.Recipients.Cc, (int)MSOUTLOOK.OlMailRecipientType.olCC);
			converter.AddRecipients(item, distribution.Recipients.Bcc, (int)MSOUTLOOK.OlMailRecipientType.olBCC);

			ResolveRecipients(item, false);

			item.Subject = distribution.Subject;

			mailItemUtil.SetDistributionServer(item, distribution.Server);

			// Both a null and an empty password are stored as "N/A".
			string password = CollectionUtils.Is.NullOrEmpty(distribution.Password) ? "N/A" : distribution.Password;
			SetPropertyValue(item, "password", password);

			SetPropertyValue(item, "distid", distribution.Id);
			SetPropertyValue(item, "ownerid", distribution.UserId);
			item.ExpiryTime = distribution.DateExpires.LocalTime;

			item.BodyFormat = MSOUTLOOK.OlBodyFormat.olFormatHTML;
			item.HTMLBody = MessageBodyProcessor.ConvertMessageFromServer(distribution.Message);
			SetPropertyValue(item, "collected", distribution.Collected);
			SetPropertyValue(item, "notification", GetNotificationMessage(distribution));
			item.Save();
			MSOUTLOOK._MailItem moved = (MSOUTLOOK._MailItem)item.Move(folder);
			SaveAttachments(moved, distribution.Attachments.AsList);
			SetPropertyValue(moved, "ProtectedMessage", distribution.SecureMessage);
			return moved;
		}

		/// <summary>
		/// Changes the message class on the passed item, which is not saved here, and returns a
		/// copy checked for form version. On a version mismatch the copy is deleted and
		/// InvalidFormVersionException is thrown.
		/// </summary>
		public MSOUTLOOK._MailItem ChangeTypeToNORSALIO(MSOUTLOOK._MailItem item)
		{
			item.MessageClass = "IPM.Note.THRU Message";
			return VerifyDistributionItemVersion((MSOUTLOOK._MailItem)item.Copy());
		}

		/// <summary>
		/// Cuts the subject to the maximum length, requests a collection notice and gives the reply
		/// the default expiry, then saves it.
		/// </summary>
		public void PrepareReplyItem(MSOUTLOOK._MailItem reply)
		{
			reply.Subject = StringUtils.Cut.String(reply.Subject, DistributionConsts.MAX_SUBJECT_LENGTH);
			SetPropertyValue(reply, "notifyCollect", true);
			reply.ExpiryTime = DefaultExpirationDate.LocalTime;
			reply.Save();
		}

		public virtual bool ResolveRecipients(MSOUTLOOK._MailItem item, bool showDialog)
		{
			bool resolved = true;
			ISafeRecipients recipients = itemPropertyAccessor.GetRecipients(item);
			// The recipients collection is 1-based and its count is read once. The loop goes on
			// past failed resolutions, so every unresolved recipient gets one attempt, and the
			// method returns false if any of them failed.
			for (int i = 1, count = recipients.Count; i <= count; i++)
			{
				ISafeRecipient recipient = recipients.Item(i);
				if (!recipient.Resolved)
				{
					if (!recipient.Resolve(showDialog))
					{
						resolved = false;
					}
				}
			}
			return resolved;
		}

		

		private static string GetNotificationMessage(IDistributionInfo data)
		{
			return data.Notify ? "Notify me when the file(s) have been collected" : "Turned off";
		}

		#endregion

		#region attachments

		public List<IAttachment> GetSavedAttachments(MSOUTLOOK._MailItem item)
		{
			return mailItemUtil.GetSavedAttachments(item);
		}

		public void SaveAttachments(MSOUTLOOK._MailItem item, IList<IAttachment> attachments)
		{
			mailItemUtil.SaveAttachments(item, attachments);
		}

		#endregion

		#region Create move delete
		/// <summary>
		/// A COMException from Add that is neither an abort nor an access-denied error is reported
		/// as InvalidFormVersionException. Aborts and access-denied errors are rethrown unchanged.
		/// </summary>
		private MSOUTLOOK._MailItem CreateNewItem(MSOUTLOOK.Items items, string itemType)
		{
			MSOUTLOOK._MailItem item;
			try
			{
				item = (MSOUTLOOK._MailItem)items.Add(itemType);
			}
			catch (COMException ex)
			{
				if (!ExceptionIs.Abort(ex) && !ExceptionIs.Security_AccessDenied(ex))
				{
					throw new InvalidFormVersionException();
				}
				throw;
			}
			return VerifyDistributionItemVersion(item);
		}

		private MSOUTLOOK._MailItem VerifyDistributionItemVersion(MSOUTLOOK._MailItem item)
		{
			MSOUTLOOK.FormDescription formDescription = item.FormDescription;
			string version;
			using (Com.Object(formDescription))
			{
				version = formDescription.Version;
				// The form version must equal the product version exactly. Otherwise the new item
				// is deleted before the exception is thrown, so no item with a wrong version is
				// left behind.
				if (!NORSALIO.Common.Product.Version.Equals(version))
				{
					DeleteItem(item);
					throw new InvalidFormVersionException();
				}
			}
			return item;
		}
		
		#endregion

		#region Dispose
		/// <summary>
		/// Clears only the Outlook application reference; the other injected collaborators keep
		/// their values.
		/// </summary>
		public void Dispose()
		{
			application = null;
		}
		#endregion

	}
}
