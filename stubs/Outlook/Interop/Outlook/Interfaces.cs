// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook): the interfaces of the object
// model, with only the members the add-in (002) and the core (003) call. The classes in Model.cs
// implement them with state in memory.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
	public delegate void ApplicationEvents_10_QuitEventHandler();
	public delegate void ApplicationEvents_10_OptionsPagesAddEventHandler(PropertyPages Pages);
	public delegate void ApplicationEvents_10_ItemSendEventHandler(object Item, ref bool Cancel);
	public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
	public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
	public delegate void ExplorerEvents_10_ActivateEventHandler();
	public delegate void ExplorerEvents_10_DeactivateEventHandler();
	public delegate void ExplorerEvents_10_CloseEventHandler();
	public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
	public delegate void ExplorerEvents_10_FolderSwitchEventHandler();
	public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);
	public delegate void InspectorEvents_10_ActivateEventHandler();
	public delegate void InspectorEvents_10_DeactivateEventHandler();
	public delegate void InspectorEvents_10_CloseEventHandler();
	public delegate void ItemEvents_10_OpenEventHandler(ref bool Cancel);
	public delegate void ItemEvents_10_SendEventHandler(ref bool Cancel);
	public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
	public delegate void ItemEvents_10_CloseEventHandler(ref bool Cancel);
	public delegate void ItemEvents_10_ReplyEventHandler(object Response, ref bool Cancel);
	public delegate void ItemEvents_10_ReplyAllEventHandler(object Response, ref bool Cancel);
	public delegate void ItemEvents_10_ForwardEventHandler(object Forward, ref bool Cancel);
	public delegate void ItemEvents_10_AttachmentAddEventHandler(Attachment Attachment);
	public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
	public delegate void ItemEvents_10_BeforeAttachmentSaveEventHandler(Attachment Attachment, ref bool Cancel);

	public interface _Application
	{
		NameSpace Session { get; }
		string Version { get; }
		Explorers Explorers { get; }
		Inspectors Inspectors { get; }
		COMAddIns COMAddIns { get; }
		Explorer ActiveExplorer();
		Inspector ActiveInspector();
		object CreateItem(OlItemType ItemType);
		object CreateItemFromTemplate(string TemplatePath, object InFolder);
		void Quit();
	}

	public interface ApplicationEvents_10_Event
	{
		event ApplicationEvents_10_QuitEventHandler Quit;
		event ApplicationEvents_10_OptionsPagesAddEventHandler OptionsPagesAdd;
		event ApplicationEvents_10_ItemSendEventHandler ItemSend;
	}

	public interface Application : _Application, ApplicationEvents_10_Event { }

	public interface _NameSpace
	{
		Application Application { get; }
		Folders Folders { get; }
		object MAPIOBJECT { get; }
		bool Offline { get; }
		MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
		MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null);
		object GetItemFromID(string EntryIDItem, object EntryIDStore = null);
	}

	public interface NameSpace : _NameSpace { }

	public interface MAPIFolder
	{
		Application Application { get; }
		NameSpace Session { get; }
		object Parent { get; }
		string Name { get; set; }
		string EntryID { get; }
		string FolderPath { get; }
		OlItemType DefaultItemType { get; }
		Folders Folders { get; }
		Items Items { get; }
		bool WebViewOn { get; set; }
		string WebViewURL { get; set; }
		void Delete();
	}

	public interface Folders : IEnumerable
	{
		int Count { get; }
		MAPIFolder this[object Index] { get; }
		MAPIFolder Add(string Name, object Type);
		void Remove(int Index);
	}

	public delegate void ItemsEvents_ItemAddEventHandler(object Item);

	public interface ItemsEvents_Event
	{
		event ItemsEvents_ItemAddEventHandler ItemAdd;
	}

	public interface Items : IEnumerable, ItemsEvents_Event
	{
		int Count { get; }
		object this[object Index] { get; }
		object Add(object Type);
		void Remove(int Index);
	}

	public interface Selection : IEnumerable
	{
		int Count { get; }
		object this[object Index] { get; }
	}

	public interface _Explorer
	{
		Application Application { get; }
		CommandBars CommandBars { get; }
		MAPIFolder CurrentFolder { get; set; }
		Selection Selection { get; }
		string Caption { get; }
		void Activate();
		void Close();
		void Display();
	}

	public interface ExplorerEvents_10_Event
	{
		event ExplorerEvents_10_ActivateEventHandler Activate;
		event ExplorerEvents_10_DeactivateEventHandler Deactivate;
		event ExplorerEvents_10_CloseEventHandler Close;
		event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
		event ExplorerEvents_10_FolderSwitchEventHandler FolderSwitch;
		event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;
	}

	public interface Explorer : _Explorer, ExplorerEvents_10_Event { }

	public interface _Explorers : IEnumerable
	{
		int Count { get; }
		Explorer this[object Index] { get; }
	}

	public interface ExplorersEvents_Event
	{
		event ExplorersEvents_NewExplorerEventHandler NewExplorer;
	}

	public interface Explorers : _Explorers, ExplorersEvents_Event { }

	public interface _Inspector
	{
		Application Application { get; }
		CommandBars CommandBars { get; }
		object CurrentItem { get; }
		string Caption { get; }
		OlEditorType EditorType { get; }
		object WordEditor { get; }
		object HTMLEditor { get; }
		Pages ModifiedFormPages { get; }
		void Activate();
		void Close(OlInspectorClose SaveMode);
		void Display(object Modal);
	}

	public interface InspectorEvents_10_Event
	{
		event InspectorEvents_10_ActivateEventHandler Activate;
		event InspectorEvents_10_DeactivateEventHandler Deactivate;
		event InspectorEvents_10_CloseEventHandler Close;
	}

	public interface Inspector : _Inspector, InspectorEvents_10_Event { }

	public interface _Inspectors : IEnumerable
	{
		int Count { get; }
		Inspector this[object Index] { get; }
	}

	public interface InspectorsEvents_Event
	{
		event InspectorsEvents_NewInspectorEventHandler NewInspector;
	}

	public interface Inspectors : _Inspectors, InspectorsEvents_Event { }

	/// <summary>The pages of a form (Inspector.ModifiedFormPages): the MSForms page of each name.</summary>
	public interface Pages : IEnumerable
	{
		int Count { get; }
		object this[object Index] { get; }
		object Add(object Name);
		void Remove(object Index);
	}

	public interface _MailItem
	{
		Application Application { get; }
		NameSpace Session { get; }
		object Parent { get; }
		string EntryID { get; }
		string MessageClass { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		string HTMLBody { get; set; }
		OlBodyFormat BodyFormat { get; set; }
		string To { get; set; }
		string CC { get; set; }
		string BCC { get; set; }
		string SenderName { get; }
		string SenderEmailAddress { get; }
		string ReceivedByName { get; }
		string ReceivedByEntryID { get; }
		System.DateTime ReceivedTime { get; }
		System.DateTime ExpiryTime { get; set; }
		System.DateTime CreationTime { get; }
		bool Saved { get; }
		bool Sent { get; }
		bool UnRead { get; set; }
		int Size { get; }
		Attachments Attachments { get; }
		Recipients Recipients { get; }
		ItemProperties ItemProperties { get; }
		UserProperties UserProperties { get; }
		FormDescription FormDescription { get; }
		Inspector GetInspector { get; }
		void Display(object Modal);
		void Close(OlInspectorClose SaveMode);
		void Save();
		void Send();
		void Delete();
		object Move(MAPIFolder DestFldr);
		object Copy();
		MailItem Reply();
		MailItem ReplyAll();
		MailItem Forward();
	}

	public interface ItemEvents_10_Event
	{
		event ItemEvents_10_OpenEventHandler Open;
		event ItemEvents_10_SendEventHandler Send;
		event ItemEvents_10_WriteEventHandler Write;
		event ItemEvents_10_CloseEventHandler Close;
		event ItemEvents_10_ReplyEventHandler Reply;
		event ItemEvents_10_ReplyAllEventHandler ReplyAll;
		event ItemEvents_10_ForwardEventHandler Forward;
		event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd;
		event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
		event ItemEvents_10_BeforeAttachmentSaveEventHandler BeforeAttachmentSave;
	}

	public interface MailItem : _MailItem, ItemEvents_10_Event { }

	/// <summary>A note: the add-in leaves inspectors of notes alone.</summary>
	public interface NoteItem
	{
		string Subject { get; }
	}

	public interface Attachments : IEnumerable
	{
		int Count { get; }
		Attachment this[object Index] { get; }
		Attachment Add(object Source, object Type, object Position, object DisplayName);
		void Remove(int Index);
	}

	public interface Attachment
	{
		string DisplayName { get; set; }
		string FileName { get; }
		string PathName { get; }
		int Index { get; }
		int Position { get; }
		OlAttachmentType Type { get; }
		void Delete();
		void SaveAsFile(string Path);
	}

	public interface Recipients : IEnumerable
	{
		int Count { get; }
		Recipient this[object Index] { get; }
		Recipient Add(string Name);
		void Remove(int Index);
		bool ResolveAll();
	}

	public interface Recipient
	{
		string Name { get; }
		string Address { get; }
		string EntryID { get; }
		int Type { get; set; }
		bool Resolved { get; }
		OlDisplayType DisplayType { get; }
		AddressEntry AddressEntry { get; }
		bool Resolve();
		void Delete();
	}

	public interface AddressEntry
	{
		string Name { get; }
		string Address { get; }
		string ID { get; }
		string Type { get; }
		OlDisplayType DisplayType { get; }
		AddressEntries Members { get; }
	}

	public interface AddressEntries : IEnumerable
	{
		int Count { get; }
		AddressEntry this[object Index] { get; }
	}

	public interface ItemProperties : IEnumerable
	{
		int Count { get; }
		ItemProperty this[object Index] { get; }
		ItemProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat);
		void Remove(int Index);
	}

	public interface ItemProperty
	{
		string Name { get; }
		object Value { get; set; }
		OlUserPropertyType Type { get; }
	}

	public interface UserProperties : IEnumerable
	{
		int Count { get; }
		UserProperty this[object Index] { get; }
		UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat);
		UserProperty Find(string Name, object Custom);
		void Remove(int Index);
	}

	public interface UserProperty
	{
		string Name { get; }
		object Value { get; set; }
		OlUserPropertyType Type { get; }
	}

	public interface FormDescription
	{
		string Name { get; set; }
		string Version { get; set; }
		string MessageClass { get; }
		void PublishForm(OlFormRegistry Registry, object Folder);
	}

	public interface PropertyPages : IEnumerable
	{
		int Count { get; }
		object this[object Index] { get; }
		void Add(object Page, string Title);
		void Remove(object Index);
	}

	public interface PropertyPage
	{
		bool Dirty { get; }
		void Apply();
		void GetPageInfo(ref string HelpFile, ref int HelpContext);
	}

	public interface PropertyPageSite
	{
		void OnStatusChange();
	}
}
