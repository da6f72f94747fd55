// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook): the enums the add-in and the core use.
namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders
	{
		olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6,
		olFolderCalendar = 9, olFolderContacts = 10, olFolderJournal = 11, olFolderNotes = 12,
		olFolderTasks = 13, olFolderDrafts = 16
	}

	public enum OlItemType
	{
		olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3, olJournalItem = 4,
		olNoteItem = 5, olPostItem = 6
	}

	public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }

	public enum OlDisplayType
	{
		olUser = 0, olDistList = 1, olForum = 2, olAgent = 3, olOrganization = 4,
		olPrivateDistList = 5, olRemoteUser = 6
	}

	public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

	public enum OlEditorType { olEditorText = 1, olEditorHTML = 2, olEditorRTF = 3, olEditorWord = 4 }

	public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }

	public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }

	public enum OlFormRegistry { olDefaultRegistry = 0, olPersonalRegistry = 2, olFolderRegistry = 3, olOrganizationRegistry = 4 }

	/// <summary>
	/// Only five of Outlook's OlUserPropertyType members exist here, with Outlook's values; others
	/// such as olDuration, olPercent and olCurrency are absent.
	/// </summary>
	public enum OlUserPropertyType { olText = 1, olNumber = 3, olDateTime = 5, olYesNo = 6, olInteger = 20 }
}
