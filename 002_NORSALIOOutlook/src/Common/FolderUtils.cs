/*
 * Finds Outlook MAPI folders by default type, by entry ID, or by name under the mailbox root, and
 * checks whether a folder holds items other than Thru items. GetSubfolder and GetTHRUFolder turn
 * lookup failures into null. GetStandardFolder and GetRootFolder let errors reach the caller. The
 * session, Inbox and Folders collections used along the way sit inside Com.Object using scopes,
 * while the folder each lookup returns goes to the caller.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using Application = Microsoft.Office.Interop.Outlook.Application;
using log4net;
using NORSALIO.Platform;
using NORSALIO.Outlook.MyDistrib.Folder;

namespace NORSALIO.Outlook.Common
{
	public class FolderUtils
	{
	    public static MAPIFolder GetStandardFolder(Application app, OlDefaultFolders folderType)
        {
            NameSpace session = app.Session;
            using (Com.Object(session))
                return session.GetDefaultFolder(folderType);
        }

        public static MAPIFolder GetRootFolder(NameSpace session)
        {
            // The mailbox root is taken as the parent of the default Inbox.
            MAPIFolder mailboxRootStore = session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            using (Com.Object(mailboxRootStore))
                return (MAPIFolder)mailboxRootStore.Parent;
        }

        public static bool SubFolderExists(MAPIFolder folder, string folderName)
        {
            MAPIFolder subFolder = GetSubfolder(folder, folderName);
            // subFolder may be null here, so the result only says whether the name lookup found a
            // folder.
            using (Com.Object(subFolder))
                return !ReferenceEquals(subFolder, null);
        }

        public static MAPIFolder GetSubfolder(MAPIFolder folder, string subFolderName)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(subFolderName, null) && !ReferenceEquals(folder, null));
            try
            {
                Folders folders = folder.Folders;
                using (Com.Object(folders))
                    return folders[subFolderName];
            }
            catch (System.Exception)
            {
                // The Outlook Folders indexer throws for an unknown name, so a missing subfolder
                // comes back as null here.
                return null;
            }
        }

		public static MAPIFolder GetTHRUFolder(NameSpace session, string entryId, string folderName)
		{
			try
			{
                MAPIFolder folder;
                // A stale or invalid entry ID makes GetFolderFromID throw; treating that as "not
                // found" lets the name fallback run.
                try { folder = session.GetFolderFromID(entryId, Missing.Value); }
                catch (System.Exception) { folder = null; }
                // Fallback: look up folderName directly under the mailbox root. If this also
                // throws, the outer catch returns null.
                if (ReferenceEquals(folder, null))
                {
                    MAPIFolder rootFolder = GetRootFolder(session);
                    using (Com.Object(rootFolder))
                    {
                        Folders folders = rootFolder.Folders;
                        using (Com.Object(folders))
                            folder = folders[folderName];
                    }
                }

                return folder;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

	    public static bool FolderContainsNotThruItems(MAPIFolder folder)
        {
            Items items = folder.Items;
            using (Com.Object(items))
            {
                int itemsCount = items.Count;
                // The Items collection is indexed from 1 to Count inclusive.
                for (int i = 1; i <= itemsCount; i++)
                {
                    object itemObject = items[i];
                    using (Com.Object(itemObject))
                    {
                        // Items that are not mail items become null through the cast before the
                        // check.
                        var item = itemObject as _MailItem;
                        // The first item not judged Thru ends the scan with true. An empty folder
                        // returns false.
                        if (!ItemIs.Thru(item))
                            return true;
                    }
                }
                
            }
            return false;
        }
	}
}
