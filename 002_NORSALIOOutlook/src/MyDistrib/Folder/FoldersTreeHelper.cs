/*
 * Folder and item helpers behind the THRU folder logic. FoldersTreeHelper creates or reuses the
 * THRU folder under the store root and moves THRU mail from an old folder into it. ItemIs
 * classifies mail by message class. SentThruFolderValidator rates a folder as missing, deleted on
 * the server, holding other items, or valid. ThruFolder keeps the current folder and asks its
 * obtainer for a new one when validation fails or FolderChanged fires, and the exception types
 * carry failures back to the controller, which catches the invalid-items one to prompt for a new
 * name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.Office.Interop.Outlook;

using Redemption;

using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	public class FoldersTreeHelper : IFoldersTreeHelper
	{

		#region IFoldersTreeHelper Members

		public MAPIFolder RecreateTHRUFolder(NameSpace session, string folderName, string htmlUrl)
		{
			// The root folder is released when the using block ends; the returned subfolder isn't,
			// and belongs to the caller.
			MAPIFolder rootFolder = FolderUtils.GetRootFolder(session);
			
			MAPIFolder THRUFolder;
			
			using(Com.Object(rootFolder))
			{			
				THRUFolder = FolderUtils.GetSubfolder(rootFolder, folderName);
							
				if (THRUFolder == null)
				{
					// IPF.Note makes the new folder a mail folder.
					THRUFolder = rootFolder.Folders.Add(folderName, "IPF.Note");				
				}
				else 
				{
					// An existing folder is reused only when it holds THRU items alone; otherwise
					// it is handed to the caller inside the exception.
					if (FolderUtils.FolderContainsNotThruItems(THRUFolder))
					{
						throw new DistFolderContainsInvalidItemsException(THRUFolder);
					}
				}
			
				// Set for both new and reused folders, so every returned folder opens on the given
				// page.
				THRUFolder.WebViewURL = htmlUrl;
				THRUFolder.WebViewOn = true;				
								
				return THRUFolder;
			}			
		}
		
		public Dictionary<string, string> MoveTHRUItems(MAPIFolder oldFolder, MAPIFolder newFolder)
		{
			System.Diagnostics.Debug.Assert(oldFolder != null, "Source folder must not be null");
			System.Diagnostics.Debug.Assert(newFolder != null, "Target folder must not be null");

			var items = oldFolder.Items;			
			var replacementMap = new Dictionary<string, string>(items.Count);		
			
			// Counts down by index, because every move shrinks Items.Count and shifts the items
			// after the moved one.
			for (int i=items.Count; i>=1; i--)
			{
				var oldItem = items[i];
				try
				{
					// Non-mail items and mail of other classes are skipped and stay in the old
					// folder.
					_MailItem mailItem = oldItem as _MailItem;
					bool isTHRUMail = mailItem != null && ItemIs.Thru(mailItem);

					if (isTHRUMail) 
					{
						string oldEntryID = mailItem.EntryID;
						// Move returns the item in its new location, whose EntryID is read for the
						// map.
						var movedItem = mailItem.Move(newFolder);
						var movedMailItem = (_MailItem)movedItem;
						string newEntryID = movedMailItem.EntryID;
						replacementMap.Add(oldEntryID, newEntryID);
					}
				}
				finally
				{
					// Released on every path, including when Move throws.
					Com.Object(oldItem).Dispose();
				}
			}			
			return replacementMap;
		}

		#endregion

	}

	#region DistFolderException classes
	public class DistFolderException : ApplicationException
	{
		public DistFolderException()
		{			
		}
	}

	public class DistFolderContainsInvalidItemsException : DistFolderException
	{
		private MAPIFolder folder;
		public MAPIFolder Folder
		{
			get { return folder; }
		}
		public DistFolderContainsInvalidItemsException(MAPIFolder folder)
		{
			this.folder = folder;
		}
		/// <summary>
		/// Releases the carried folder when the exception is collected, which is why callers keep
		/// the exception alive while they use Folder.
		/// </summary>
		~DistFolderContainsInvalidItemsException()
		{
			Com.Object(folder).Dispose();
		}
	}

	public class FolderExistsException : DistFolderException
	{			
		public FolderExistsException()
		{
		}			
	}	
	#endregion

	#region item checker class for THRU item detection
	
	public class ItemIs
	{
		private static IList<string> mailItemClasses;
		private static IList<string> newThruClasses;
		private static IList<string> editThruClasses;		
		
		static ItemIs()
		{
			mailItemClasses = new List<string>();
			newThruClasses = new List<string>();
			editThruClasses = new List<string>();
			
			// Each base class is registered with its S/MIME and signed variants, so for example
			// "IPM.Note.THRU Message.SMIME" counts as a new THRU message.
			AddMutations(mailItemClasses, "IPM.Note");
			AddMutations(newThruClasses, "IPM.Note.THRU Message");
			AddMutations(editThruClasses, "IPM.Note.Edit THRU Message");
		}
		
		private static void AddMutations(IList<string> to, string messageClass)
		{
			to.Add(messageClass);
			to.Add(messageClass + ".SMIME");
			to.Add(messageClass + ".SMIME.MultipartSigned");
			to.Add(messageClass + ".MultipartSigned");
		}
		
		public static bool Thru(_MailItem item)
		{
			return NewThru(item) || EditThru(item);
		} 
		
		public static bool NewThru(_MailItem item)
		{
			return Is(newThruClasses, item);
		}

		public static bool EditThru(_MailItem item)
		{
			return Is(editThruClasses, item);
		}

		private static bool Is(IList<string> classes, _MailItem item) 
		{
			if (item == null) return false;					
			// Exact, case-sensitive match against the list.
			return classes.Contains(item.MessageClass);
		}

		public static bool Mail(_MailItem item)
		{
			return Is(mailItemClasses, item);
		}

		public static bool DerivedFromMail(_MailItem item) 
		{
			if (item == null) return false;					
			// True for a custom class such as "IPM.Note.Custom"; false for plain mail, the THRU
			// classes and their variants, and any class not starting with "IPM.Note".
			return !Mail(item) && !Thru(item) && item.MessageClass.StartsWith("IPM.Note");
		}
	}

	#endregion

	#region ISentThruFolderValidator Members
	public class SentThruFolderValidator : ISentThruFolderValidator
	{
		private IConfigurationManager configManager;
		private IRdoObjectsAccessor rdoAccessor;

		public SentThruFolderValidator(IConfigurationManager configManager, IRdoObjectsAccessor rdoAccessor)
		{
			this.configManager = configManager;
			this.rdoAccessor = rdoAccessor;
		}

		public FolderValidityStatus ValidateThruFolder(NameSpace session)
		{									
			var id = configManager.MyDistribFolderEntryId;			

			//if EntryID is null, the folder is considered as not existing
			if(id == null)
			{			
				return FolderValidityStatus.NOT_EXISTS;
			}

			MAPIFolder folder = FolderUtils.GetTHRUFolder(session, id, configManager.MyDistribFolderName);
			using(Com.Object(folder))
			{
				return ValidateThruFolder(folder);
			}
		}

		public FolderValidityStatus ValidateThruFolder(MAPIFolder folder)
		{
			if (folder == null)
			{
				return FolderValidityStatus.NOT_EXISTS;									
			}
					
			// Runs before the item scan and the location check, both of which read the folder's
			// contents or parents.
			if(FolderIsDeletedOnExchange(folder))
			{
				return FolderValidityStatus.DELETED_ON_EXCHANGE;
			}

			if (FolderUtils.FolderContainsNotThruItems(folder))
			{
				return FolderValidityStatus.CONTAINS_INVALID_ITEMS;
			}

			var session = folder.Session;
			using(Com.Object(session))
			{
				RDOFolder thruFolder = rdoAccessor.GetRdoFolder(session, folder.EntryID);
				using(Com.Object(thruFolder))
				{
					if (IsFolderLocationCorrect(thruFolder))
					{
						return FolderValidityStatus.VALID;
					}				
				}
			}

			// Reached when the folder isn't two levels below the store root, so a folder moved
			// elsewhere is treated as missing and the controller recreates it.
			return FolderValidityStatus.NOT_EXISTS;
		}

		private static bool FolderIsDeletedOnExchange(MAPIFolder folder)
		{
			try
			{
				string path = folder.FolderPath;
				// Any COMException from reading FolderPath counts as deletion on the server.
				return false;
			}
			catch(System.Runtime.InteropServices.COMException)
			{
				return true;
			}
		}

		/// <summary>
		/// Requires the folder's grandparent to be the store root, so the folder must sit directly
		/// inside a top-level folder of the store.
		/// </summary>
		private static bool IsFolderLocationCorrect(RDOFolder thruFolder)
		{
			RDOFolder parentFolder = thruFolder.Parent;
			using(Com.Object(parentFolder))
			{
				if (parentFolder == null) return false;
										
				RDOFolder rootFolder = parentFolder.Parent;
				using(Com.Object(rootFolder))
				{
					if (rootFolder == null) return false;
					return rootFolder.FolderKind == rdoFolderKind.fkRoot;
				}							
			}			
		}
	}

	#endregion

	#region ThruFolder class
	public class ThruFolder : IThruFolder, IDisposable
	{
		private NameSpace session;
		private ISentThruFolderObtainer folderObtainer;
		private ISentThruFolderValidator folderValidator;
		private IFoldersTreeController controller;

		private RDOFolder thruFolder = null;
		private MAPIFolder mapiFolder = null;

		private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ThruFolder));
		
		public ThruFolder(NameSpace session, ISentThruFolderObtainer folderObtainer, ISentThruFolderValidator folderValidator, IFoldersTreeController controller)
		{
			this.session = session;
			this.folderObtainer = folderObtainer;
			this.folderValidator = folderValidator;
			this.controller = controller;
		}
		
		public MAPIFolder Folder { get { return mapiFolder; } }
		
		public void Init()
		{
			try
			{
				// If this throws, the error is only logged: Folder stays null and FolderChanged is
				// not subscribed.
				mapiFolder = folderObtainer.GetThruMapiFolder();
				// Subscribed after the first lookup, so a replacement made during that lookup
				// isn't delivered to this instance.
				controller.FolderChanged += FolderChanged;
			}
			catch(System.Exception e)
			{
				log.Error("Could not initialize ThruFolder", e);
			}
		}

		private void FolderChanged(Dictionary<string, string> first, MAPIFolder second)
		{			
			// The event's arguments are ignored; the folder is looked up and validated again.
			ReleaseThruFolder();
			mapiFolder = folderObtainer.GetThruMapiFolder();
		}
				
		public void Dispose()
		{
			ReleaseThruFolder();
			Com.Object(session).Dispose();
			session = null;
		}
				
		private void ReleaseThruFolder()
		{
			Com.Object(mapiFolder).Dispose();
			Com.Object(thruFolder).Dispose();

			thruFolder = null;
			mapiFolder = null;
		}

		public void Validate()
		{
			// Validates the folder named in the saved configuration rather than the held one, so a
			// change to the configured EntryID is noticed too.
			if (folderValidator.ValidateThruFolder(session) != FolderValidityStatus.VALID)
			{
				try
				{
					ReleaseThruFolder();
					mapiFolder = folderObtainer.GetThruMapiFolder();
				}
				catch(System.Exception e)
				{
					log.Error("Could not attach to ThruFolder on ThruFolderAltered", e);
				}
			}
		}
	}
	#endregion
}
