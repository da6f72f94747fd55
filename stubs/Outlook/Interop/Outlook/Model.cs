// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook): the application, its session,
// folders, windows and items, kept in memory. The host side (the example host, tests) drives it
// through the public methods marked "host:", which raise the events Outlook would raise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// The Outlook application. Version decides what the add-in offers: 12.x is Outlook 2007
	/// (explorer command bars, inspector ribbon), 11.x Outlook 2003 (command bars only).
	/// </summary>
	public class ApplicationClass : Application
	{
		private readonly NameSpaceClass session;
		private readonly ExplorersClass explorers = new ExplorersClass();
		private readonly InspectorsClass inspectors = new InspectorsClass();
		private readonly COMAddInsClass addIns = new COMAddInsClass();
		private readonly Dictionary<string, FormDescriptionClass> forms = new Dictionary<string, FormDescriptionClass>(StringComparer.OrdinalIgnoreCase);
		private Explorer activeExplorer;
		private Inspector activeInspector;

		public readonly AddressBook AddressBook = new AddressBook();

		private static ApplicationClass running;

		/// <summary>
		/// Outlook is a single-instance server: an Application created while one runs (as the
		/// add-in's folder control looks Outlook up) reaches the running one's add-ins.
		/// </summary>
		public ApplicationClass() : this("12.0.0.6423", "user@example.com", running) { }

		public ApplicationClass(string version, string userAddress) : this(version, userAddress, null)
		{
			running = this;
		}

		private ApplicationClass(string version, string userAddress, ApplicationClass runningOne)
		{
			Version = version;
			UserAddress = userAddress;
			session = new NameSpaceClass(this);
			if (runningOne != null) addIns = runningOne.addIns;
			if (Directory.Exists(FormsFolder))
				foreach (string file in Directory.GetFiles(FormsFolder, "*.oft"))
				{
					FormTemplate template = FormTemplate.Load(file);
					forms[template.MessageClass] = new FormDescriptionClass(this, template);
				}
		}

		/// <summary>The user's forms library: the published forms last between starts, as Outlook keeps them.</summary>
		public static string FormsFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "FORMS"); }
		}

		public string Version { get; private set; }
		public string UserAddress { get; private set; }
		public NameSpace Session { get { return session; } }
		public Explorers Explorers { get { return explorers; } }
		public Inspectors Inspectors { get { return inspectors; } }
		public COMAddIns COMAddIns { get { return addIns; } }
		public COMAddInsClass AddIns { get { return addIns; } }

		public Explorer ActiveExplorer() { return activeExplorer; }
		public Inspector ActiveInspector() { return activeInspector; }

		public object CreateItem(OlItemType ItemType)
		{
			if (ItemType != OlItemType.olMailItem) throw new COMException("Only mail items are kept by this host.");
			var item = new MailItemClass(this, "IPM.Note");
			item.SetFolder((MAPIFolderClass)session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts));
			return item;
		}

		/// <summary>
		/// Creates an item from a form template file. The template is the host's plain text form
		/// description (see FormTemplate); a missing file fails as in Outlook.
		/// </summary>
		public object CreateItemFromTemplate(string TemplatePath, object InFolder = null)
		{
			var template = FormTemplate.Load(TemplatePath);
			var item = new MailItemClass(this, template.MessageClass, template);
			var folder = InFolder as MAPIFolderClass ?? (MAPIFolderClass)session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts);
			item.SetFolder(folder);
			return item;
		}

		/// <summary>_Application.Quit: the host closes its windows and raises Quit.</summary>
		public void Quit()
		{
			foreach (Inspector i in new List<Inspector>(inspectors.All)) ((InspectorClass)i).Close(OlInspectorClose.olDiscard);
			foreach (Explorer e in new List<Explorer>(explorers.All)) e.Close();
			if (quit != null) quit();
		}

		private ApplicationEvents_10_QuitEventHandler quit;
		event ApplicationEvents_10_QuitEventHandler ApplicationEvents_10_Event.Quit { add { quit += value; } remove { quit -= value; } }
		public event ApplicationEvents_10_OptionsPagesAddEventHandler OptionsPagesAdd;
		public event ApplicationEvents_10_ItemSendEventHandler ItemSend;

		/// <summary>host side: an inspector window is shown (after NewInspector, as Outlook shows it).</summary>
		public event Action<InspectorClass> InspectorShown;

		internal void Shown(InspectorClass inspector)
		{
			if (InspectorShown != null) InspectorShown(inspector);
		}

		// host: windows and dialogs

		/// <summary>
		/// host: opens an explorer on the folder (Inbox when null). NewExplorer is raised for
		/// every explorer but the one Outlook opens while starting.
		/// </summary>
		public ExplorerClass OpenExplorer(MAPIFolder folder, bool raiseNewExplorer = true)
		{
			var explorer = new ExplorerClass(this, folder ?? session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
			activeExplorer = explorer;
			explorers.Opened(explorer, raiseNewExplorer);
			return explorer;
		}

		/// <summary>host: opens an inspector on the item and raises NewInspector; the add-in's handlers run before it shows.</summary>
		public InspectorClass OpenInspector(object item)
		{
			var inspector = new InspectorClass(this, item);
			activeInspector = inspector;
			inspectors.Opened(inspector);
			return inspector;
		}

		/// <summary>host: the Tools/Options dialog opens and asks add-ins for their pages.</summary>
		public PropertyPagesClass OpenOptionsDialog()
		{
			var pages = new PropertyPagesClass();
			if (OptionsPagesAdd != null) OptionsPagesAdd(pages);
			return pages;
		}

		internal void Closed(InspectorClass inspector)
		{
			inspectors.RemoveItem(inspector);
			if (activeInspector == inspector) activeInspector = inspectors.Count > 0 ? inspectors.All[inspectors.Count - 1] : null;
		}

		internal void Closed(ExplorerClass explorer)
		{
			explorers.RemoveItem(explorer);
			if (activeExplorer == explorer) activeExplorer = explorers.Count > 0 ? explorers.All[explorers.Count - 1] : null;
		}

		internal bool RaiseItemSend(object item)
		{
			bool cancel = false;
			if (ItemSend != null) ItemSend(item, ref cancel);
			return cancel;
		}

		/// <summary>The published form of a message class (null when none is).</summary>
		internal FormDescriptionClass PublishedForm(string messageClass)
		{
			FormDescriptionClass form;
			return forms.TryGetValue(messageClass, out form) ? form : null;
		}

		internal void Publish(FormDescriptionClass form)
		{
			forms[form.MessageClass] = form;
			Directory.CreateDirectory(FormsFolder);
			File.WriteAllLines(Path.Combine(FormsFolder, form.MessageClass + ".oft"), form.Template.Lines());
		}
	}

	/// <summary>The MAPI session: the default folders of one mailbox and the items by entry id.</summary>
	public class NameSpaceClass : NameSpace
	{
		private readonly ApplicationClass app;
		private readonly MAPIFolderClass root;
		private readonly Dictionary<OlDefaultFolders, MAPIFolderClass> defaults = new Dictionary<OlDefaultFolders, MAPIFolderClass>();
		private readonly Dictionary<string, object> byId = new Dictionary<string, object>();
		private int lastId;

		public NameSpaceClass(ApplicationClass app)
		{
			this.app = app;
			root = new MAPIFolderClass(this, null, "Mailbox", OlItemType.olMailItem);
			Default(OlDefaultFolders.olFolderInbox, "Inbox", OlItemType.olMailItem);
			Default(OlDefaultFolders.olFolderOutbox, "Outbox", OlItemType.olMailItem);
			Default(OlDefaultFolders.olFolderSentMail, "Sent Items", OlItemType.olMailItem);
			Default(OlDefaultFolders.olFolderDeletedItems, "Deleted Items", OlItemType.olMailItem);
			Default(OlDefaultFolders.olFolderDrafts, "Drafts", OlItemType.olMailItem);
			Default(OlDefaultFolders.olFolderNotes, "Notes", OlItemType.olNoteItem);
		}

		private void Default(OlDefaultFolders kind, string name, OlItemType type)
		{
			defaults[kind] = (MAPIFolderClass)root.Folders.Add(name, type);
		}

		public ApplicationClass App { get { return app; } }
		public Application Application { get { return app; } }
		public Folders Folders { get { return root.Folders; } }
		/// <summary>The session's MAPI object: Redemption binds its session to it.</summary>
		public object MAPIOBJECT { get { return this; } }
		public bool Offline { get; set; }
		public MAPIFolder Root { get { return root; } }

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			MAPIFolderClass folder;
			if (!defaults.TryGetValue(FolderType, out folder))
				throw new COMException("The operation failed.", unchecked((int)0x80004005));
			return folder;
		}

		public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
		{
			return GetItemFromID(EntryIDFolder, EntryIDStore) as MAPIFolder
				?? throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
		}

		public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
		{
			object o;
			if (EntryIDItem == null || !byId.TryGetValue(EntryIDItem, out o))
				throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
			return o;
		}

		internal string NewId(object o)
		{
			string id = (++lastId).ToString("X8") + Guid.NewGuid().ToString("N").ToUpperInvariant();
			byId[id] = o;
			return id;
		}

		internal void Forget(string id) { if (id != null) byId.Remove(id); }
	}

	public class MAPIFolderClass : MAPIFolder
	{
		private readonly NameSpaceClass session;
		private readonly MAPIFolderClass parent;
		private readonly FoldersClass folders;
		private readonly ItemsClass items;

		public MAPIFolderClass(NameSpaceClass session, MAPIFolderClass parent, string name, OlItemType type)
		{
			this.session = session;
			this.parent = parent;
			Name = name;
			DefaultItemType = type;
			folders = new FoldersClass(this);
			items = new ItemsClass(this);
			EntryID = session.NewId(this);
		}

		public NameSpaceClass NameSpace { get { return session; } }
		public Application Application { get { return session.App; } }
		public NameSpace Session { get { return session; } }
		/// <summary>The parent folder; the root's parent is the session, as the store's is in Outlook.</summary>
		public object Parent { get { return (object)parent ?? session; } }
		public string Name { get; set; }
		public string EntryID { get; private set; }
		public string FolderPath { get { return (parent == null ? "\\" : parent.FolderPath.TrimEnd('\\') + "\\") + Name; } }
		public OlItemType DefaultItemType { get; private set; }
		public Folders Folders { get { return folders; } }
		public Items Items { get { return items; } }
		public bool WebViewOn { get; set; }
		public string WebViewURL { get; set; } = "";

		public void Delete()
		{
			if (parent == null) throw new COMException("Cannot delete this folder.");
			((FoldersClass)parent.Folders).RemoveItem(this);
			session.Forget(EntryID);
		}

		internal void Put(MailItemClass item) { items.Added(item); }

		internal void Take(MailItemClass item) { items.RemoveItem(item); }
	}
}
