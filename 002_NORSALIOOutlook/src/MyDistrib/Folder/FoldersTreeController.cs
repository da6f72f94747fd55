/*
 * Finds, checks and repairs the Outlook folder that holds sent THRU mail, whose name and EntryID
 * are kept in the configuration. GetTHRUFolder lazily creates one ThruFolder, which calls back
 * into GetThruMapiFolder. That method validates the configured folder and, depending on the
 * status, keeps it, recreates it under the store root, or asks the user for a new name through the
 * dialog factory. Whenever a replacement folder is made, its name and EntryID are saved to the
 * configuration, and FolderChanged is raised with a map from old to new item EntryIDs so listeners
 * can re-point references to moved items.
 */
using System;
using System.Collections.Generic;

using Microsoft.Office.Interop.Outlook;

using Redemption;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Platform;


namespace NORSALIO.Outlook.MyDistrib.Folder
{	
	public class FoldersTreeController : IFoldersTreeController, IFolderLookup, ISentThruFolderObtainer, IDisposable
	{
		#region field declarations

		private Application app;		
		private NameSpace session;
		private IFoldersTreeHelper helper;
		private IConfigurationManager configManager;
		private IFolderExistDialogFactory dialogFactory;

		private ISentThruFolderValidator folderValidator;
		
		private ThruFolder thruFolder = null;
		/// <summary>
		/// Guards the lazy creation in GetTHRUFolder so concurrent callers share one ThruFolder.
		/// </summary>
		private object thruFolderLock = new object();
		
		private static readonly string MSG_FOLDER_EXISTS = "Folder \"{0}\" already exists.";
		/// <summary>
		/// Public so the dialog factory builds the same message; {0} is the folder name.
		/// </summary>
		public static readonly string FOLDER_CONTAINS_INVALID_ITEMS = "Folder \"{0}\" contains Outlook items.";
				
		#endregion		
		
		#region constructor
		
		public FoldersTreeController(Application app, IFoldersTreeHelper helper, IConfigurationManager configManager, IFolderExistDialogFactory dialogFactory, ISentThruFolderValidator folderValidator)
		{
			this.app = app;
			this.session = app.Session;
			this.helper = helper;							
			this.configManager = configManager;
			this.dialogFactory = dialogFactory;
			this.folderValidator = folderValidator;
		}
		
		#endregion
		
		public MAPIFolder GetDraftsFolder()
		{
			return FolderUtils.GetStandardFolder(app, OlDefaultFolders.olFolderDrafts);
		}

		public MAPIFolder GetOutboxFolder()
		{
			return FolderUtils.GetStandardFolder(app, OlDefaultFolders.olFolderOutbox);
		}		

		public IThruFolder GetTHRUFolder()
		{
			lock(thruFolderLock)
			{
				if (thruFolder == null)
				{										
					// This controller serves both as the folder obtainer and as the controller
					// whose FolderChanged event the ThruFolder subscribes to.
					thruFolder = new ThruFolder(session, this, folderValidator, this); 			
					thruFolder.Init();
				}
				
				return thruFolder;
			}
		}
		
		#region ISentThruFolderObtainer Members

		public MAPIFolder GetThruMapiFolder()
		{
			// Looks the folder up by the saved EntryID and name; if this yields null, the
			// validator in this document reports NOT_EXISTS.
			MAPIFolder folder = FolderUtils.GetTHRUFolder(session, configManager.MyDistribFolderEntryId, configManager.MyDistribFolderName);			
			var validity = folderValidator.ValidateThruFolder(folder);
			if(validity == FolderValidityStatus.VALID)
			{
				// Re-applies the web view and re-saves the name and EntryID, so the configuration
				// follows the folder's current name.
				SetWebView(folder, true);
				PersistFolderParams(folder);
			}
			else if(validity == FolderValidityStatus.NOT_EXISTS)			
			{
				folder = RecreateThruFolder(folder, true);				
			}
			else if(validity == FolderValidityStatus.DELETED_ON_EXCHANGE)
			{
				// A folder deleted on the server can't be read, so no items are moved from it.
				folder = RecreateThruFolder(folder, false);				
			}
			else if(validity == FolderValidityStatus.CONTAINS_INVALID_ITEMS)
			{
				// Only a web view pointing at the configured page is turned off; any other web
				// view on the folder is left as it is.
				if (folder.WebViewOn && folder.WebViewURL == configManager.MyDistribFolderPageUrl)
				{
					SetWebView(folder, false);
				}
				folder = SelectNewDistFolder(validity, folder);				
			}

			// Whichever branch ran, a name rejected by SentTHRUNameChecker is replaced with "Sent
			// THRU".
			if (!SentTHRUNameChecker.ValidFolderName(folder.Name))
				folder.Name = "Sent THRU";

			return folder;
		}

		private void PersistFolderParams(MAPIFolder folder)
		{
			configManager.MyDistribFolderName = folder.Name;
			configManager.MyDistribFolderEntryId = folder.EntryID;
			configManager.ApplyChanges();
		}

		private MAPIFolder RecreateThruFolder(MAPIFolder oldFolder, bool copyOldItems)
		{
			MAPIFolder newFolder;

			try
			{
				// Creates the folder under the store root with the saved name, or reuses a
				// same-named folder there; the helper throws if that folder holds other items.
				newFolder = helper.RecreateTHRUFolder(session, configManager.MyDistribFolderName, configManager.MyDistribFolderPageUrl);			
				var replacementMap = new Dictionary<string, string>();
				if (copyOldItems && oldFolder != null)
				{
					// Maps each moved item's old EntryID to its new one; the map stays empty when
					// items aren't copied, so listeners still receive a map.
					replacementMap = helper.MoveTHRUItems(oldFolder, newFolder);
				}
				PersistFolderParams(newFolder);							
				NORSALIO.Common.CollectionUtils.Fire.Event<Dictionary<string, string>, MAPIFolder, Dictionary<string, string>, MAPIFolder>(FolderChanged, replacementMap, newFolder);
			}
			catch(DistFolderContainsInvalidItemsException invalidItemsEx)
			{
				// The helper rejected the reused folder, so the user is asked for another name.
				newFolder = SelectNewDistFolder(FolderValidityStatus.CONTAINS_INVALID_ITEMS, invalidItemsEx.Folder);
				// The exception's finalizer releases its folder, so it is kept alive while the
				// folder is in use.
				GC.KeepAlive(invalidItemsEx);
			}				

			return newFolder;
		}
		
		#endregion

		#region IFolderLookup Members
		public event BinaryAction<Dictionary<string, string>, MAPIFolder> FolderChanged;
		#endregion
		
		private MAPIFolder SelectNewDistFolder(FolderValidityStatus folderStatus, MAPIFolder oldFolder)
		{
			// Created once, so an error message set in one pass stays visible when the dialog
			// reopens.
			IFolderExistsDialog folderExistsDialog = dialogFactory.CreateDialog(oldFolder.Name, folderStatus);
						
			MAPIFolder newFolder = null;
			// Repeats until the current folder validates. A failed attempt leaves newFolder
			// unchanged, which is null on the first pass, and the validator in this document
			// reports null as NOT_EXISTS, so the dialog is shown again. Example: the user types
			// the name of a folder holding ordinary mail; the helper throws, the error line shows
			// the invalid-items message, and the loop reopens the dialog.
			do 
			{
				try
				{										
					folderExistsDialog.FolderNameValidator = SentTHRUNameChecker.ValidFolderName;
					folderExistsDialog.ShowDialog();
							
					newFolder = helper.RecreateTHRUFolder(session, folderExistsDialog.ProvidedFolderName, configManager.MyDistribFolderPageUrl);
					var replacementMap = helper.MoveTHRUItems(oldFolder, newFolder);
					// Turns off the web view on the abandoned folder so it shows its items again.
					SetWebView(oldFolder, false);					
					PersistFolderParams(newFolder);												
					NORSALIO.Common.CollectionUtils.Fire.Event<Dictionary<string, string>, MAPIFolder, Dictionary<string, string>, MAPIFolder>(FolderChanged, replacementMap, newFolder);
					
					// Done last, so the explorer only switches to a folder that has been set up
					// and saved.
					UpdateSelectedFolder(oldFolder, newFolder);							
				}
				catch(FolderExistsException)
				{
					string errorMsg = string.Format 
							(MSG_FOLDER_EXISTS, folderExistsDialog.ProvidedFolderName);
					
					folderExistsDialog.ErrorMsg = errorMsg;
					Show.Error(errorMsg);
				}
				catch(DistFolderContainsInvalidItemsException)
				{
					string errorMsg = string.Format(FOLDER_CONTAINS_INVALID_ITEMS, folderExistsDialog.ProvidedFolderName);
					//contains invalid items exception
					folderExistsDialog.ErrorMsg = errorMsg;
					Show.Error(errorMsg);
				}
			} while (folderValidator.ValidateThruFolder(newFolder) != FolderValidityStatus.VALID);
						
			return newFolder;
		}
		
		
		private void UpdateSelectedFolder(MAPIFolder oldFolder, MAPIFolder folder)
		{
			// Update selected folder while replacing THRU Folder		
			Explorer myExplorer = app.ActiveExplorer();
			using (Com.Object(myExplorer))
			if (myExplorer != null)
			{
				MAPIFolder currentFolder = myExplorer.CurrentFolder;
				bool isFolderItself;
				using(Com.Object(currentFolder))
				{
					// Compared by EntryID rather than by object, since each call returns its own
					// COM wrapper.
					isFolderItself = currentFolder != null && currentFolder.EntryID == oldFolder.EntryID;
				}
				if (isFolderItself)
				{
					myExplorer.CurrentFolder = folder;
				}
			}
		}

		private void SetWebView(MAPIFolder folder, bool enable)
		{
			folder.WebViewOn = enable;
			// Disabling also clears the URL.
			folder.WebViewURL = enable ? configManager.MyDistribFolderPageUrl : String.Empty;
		}

		#region IDisposable Members

		public void Dispose()
		{			
			app = null;
			// Releases the session COM reference; the ThruFolder, if created, is disposed as well
			// and releases its own session reference.
			Com.Object(session).Dispose();
			session = null;
			if(thruFolder != null)
			{
				thruFolder.Dispose();
			}
		}

		#endregion
	}
}
