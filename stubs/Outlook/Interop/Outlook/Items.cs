// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook): mail items, recipients, the
// address book and custom forms, kept in memory. An item's events (Open, Write, Send, Close,
// Reply...) are raised where Outlook raises them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	public class MailItemClass : MailItem
	{
		private readonly ApplicationClass app;
		private readonly AttachmentsClass attachments;
		private readonly RecipientsClass recipients;
		private readonly ItemPropertiesClass properties;
		private readonly PagesClass pages = new PagesClass();
		private readonly FormDescriptionClass ownForm;
		private MAPIFolderClass folder;
		private InspectorClass inspector;
		private string subject = "", body = "", htmlBody = "";
		private DateTime expiryTime;

		public MailItemClass(ApplicationClass app, string messageClass) : this(app, messageClass, null) { }

		/// <summary>A new item of the message class; a published form (or the template given) brings its pages and properties.</summary>
		public MailItemClass(ApplicationClass app, string messageClass, FormTemplate template)
		{
			this.app = app;
			attachments = new AttachmentsClass(this);
			recipients = new RecipientsClass(this);
			properties = new ItemPropertiesClass(this);
			MessageClass = messageClass;
			FormDescriptionClass published = app.PublishedForm(messageClass);
			if (template == null && published != null) template = published.Template;
			ownForm = template != null ? new FormDescriptionClass(app, template) : new FormDescriptionClass(app, messageClass);
			if (template != null) template.Apply(this, pages, properties);
			CreationTime = DateTime.Now;
			ExpiryTime = new DateTime(4501, 1, 1);
		}

		public ApplicationClass App { get { return app; } }
		public Application Application { get { return app; } }
		public NameSpace Session { get { return app.Session; } }
		public object Parent { get { return folder; } }
		public MAPIFolder Folder { get { return folder; } }
		public string EntryID { get; private set; }
		public string MessageClass { get; set; }
		public string Subject { get { return subject; } set { subject = value ?? ""; Changed(); } }
		/// <summary>The text of the body; in an HTML item setting it sets the HTML body too, and the HTML body gives the text, as in Outlook.</summary>
		public string Body
		{
			get { return body; }
			set
			{
				body = value ?? "";
				if (BodyFormat == OlBodyFormat.olFormatHTML) htmlBody = "<html><body>" + System.Net.WebUtility.HtmlEncode(body).Replace("\n", "<br>") + "</body></html>";
				Changed();
			}
		}
		public string HTMLBody
		{
			get { return htmlBody; }
			set
			{
				htmlBody = value ?? "";
				// The text comes from a plain tag strip in which only <br> becomes a line break,
				// so paragraphs and other block tags run together, while Outlook's own conversion
				// keeps them on separate lines.
				body = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(htmlBody.Replace("<br>", "\n"), "<[^>]*>", ""));
				BodyFormat = OlBodyFormat.olFormatHTML;
				Changed();
			}
		}
		public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatHTML;
		public string To { get { return recipients.Names(OlMailRecipientType.olTo); } set { recipients.SetNames(OlMailRecipientType.olTo, value); } }
		public string CC { get { return recipients.Names(OlMailRecipientType.olCC); } set { recipients.SetNames(OlMailRecipientType.olCC, value); } }
		public string BCC { get { return recipients.Names(OlMailRecipientType.olBCC); } set { recipients.SetNames(OlMailRecipientType.olBCC, value); } }
		public string SenderName { get; set; } = "";
		public string SenderEmailAddress { get; set; } = "";
		public string ReceivedByName { get; set; } = "";
		public string ReceivedByEntryID { get; set; }
		public DateTime ReceivedTime { get; set; } = new DateTime(4501, 1, 1);
		public DateTime ExpiryTime { get { return expiryTime; } set { expiryTime = value; Changed(); } }
		public DateTime CreationTime { get; private set; }
		public bool Saved { get; private set; }
		public bool Sent { get; set; }
		public bool UnRead { get; set; }
		/// <summary>
		/// Size here counts only the characters of the subject, body and HTML body, while Outlook
		/// gives the item's size in bytes with attachments and properties included.
		/// </summary>
		public int Size { get { return subject.Length + body.Length + htmlBody.Length; } }
		public Attachments Attachments { get { return attachments; } }
		public Recipients Recipients { get { return recipients; } }
		public ItemProperties ItemProperties { get { return properties; } }
		public UserProperties UserProperties { get { return properties; } }
		public FormDescription FormDescription { get { return ownForm; } }
		public PagesClass FormPages { get { return pages; } }
		public Inspector GetInspector { get { return inspector ?? new InspectorClass(app, this); } }
		public InspectorClass OpenInspector { get { return inspector; } }

		/// <summary>Opens the item in an inspector (a new one raises NewInspector) and raises Open.</summary>
		public void Display(object Modal = null)
		{
			if (inspector == null)
			{
				bool cancel = false;
				if (open != null) open(ref cancel);
				if (cancel) return;
				app.OpenInspector(this);
			}
			inspector.Display(Modal);
		}

		internal void Shown(InspectorClass i) { inspector = i; }

		public void Close(OlInspectorClose SaveMode)
		{
			if (inspector != null) inspector.Close(SaveMode);
			else CloseItem(SaveMode);
		}

		/// <summary>Close is raised first (a handler may cancel); then the item saves when asked to.</summary>
		internal bool CloseItem(OlInspectorClose mode)
		{
			bool cancel = false;
			if (close != null) close(ref cancel);
			if (cancel) return false;
			// olPromptForSave saves an unsaved item without asking, while Outlook shows the user a
			// prompt where they may save, discard or cancel.
			if (mode == OlInspectorClose.olSave || (mode == OlInspectorClose.olPromptForSave && !Saved)) Save();
			inspector = null;
			return true;
		}

		private bool writing;

		/// <summary>
		/// Write is raised first (a handler may cancel; a save from a handler does not raise it
		/// again); a first save gives the item its entry id.
		/// </summary>
		public void Save()
		{
			bool cancel = false;
			if (write != null && !writing)
			{
				writing = true;
				try { write(ref cancel); } finally { writing = false; }
			}
			if (cancel) return;
			if (EntryID == null) EntryID = ((NameSpaceClass)app.Session).NewId(this);
			if (folder == null) SetFolder((MAPIFolderClass)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts));
			Saved = true;
		}

		/// <summary>Send and then the application's ItemSend are raised (either may cancel); the item goes to Sent Items and its window closes.</summary>
		void _MailItem.Send()
		{
			if (recipients.Count == 0)
				throw new COMException("There must be at least one name or distribution list in the To, Cc, or Bcc box.", unchecked((int)0x80004005));
			bool cancel = false;
			if (send != null) send(ref cancel);
			if (cancel || app.RaiseItemSend(this)) return;
			Sent = true;
			if (EntryID == null) EntryID = ((NameSpaceClass)app.Session).NewId(this);
			// The sent item goes straight to Sent Items, and Sent and Saved are set at once, while
			// Outlook passes it through the Outbox before it reaches Sent Items.
			SetFolder((MAPIFolderClass)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
			Saved = true;
			if (inspector != null)
			{
				InspectorClass i = inspector;
				inspector = null;
				i.Close(OlInspectorClose.olDiscard);
			}
		}

		/// <summary>Moves the item to Deleted Items, or removes it for good when it is there already.</summary>
		public void Delete()
		{
			var deleted = (MAPIFolderClass)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
			if (folder == deleted || EntryID == null)
			{
				if (folder != null) folder.Take(this);
				folder = null;
				((NameSpaceClass)app.Session).Forget(EntryID);
			}
			else
				SetFolder(deleted);
		}

		public object Move(MAPIFolder DestFldr)
		{
			if (EntryID == null) EntryID = ((NameSpaceClass)app.Session).NewId(this);
			SetFolder((MAPIFolderClass)DestFldr);
			Saved = true;
			return this;
		}

		public object Copy()
		{
			var copy = Derive(MessageClass, subject);
			copy.body = body; copy.htmlBody = htmlBody; copy.BodyFormat = BodyFormat;
			// Only the body, format, recipients and item properties reach the copy, so its
			// attachments, sender and received fields stay empty, while Outlook's Copy duplicates
			// the whole item including attachments.
			foreach (Recipient r in recipients) copy.recipients.Add(r.Name, (OlMailRecipientType)r.Type);
			foreach (ItemProperty p in properties) copy.properties.Add(p.Name, p.Type).Value = p.Value;
			copy.Save();
			copy.SetFolder(folder);
			return copy;
		}

		MailItem _MailItem.Reply() { return Answer("RE: ", reply, false); }
		MailItem _MailItem.ReplyAll() { return Answer("RE: ", replyAll, true); }

		MailItem _MailItem.Forward()
		{
			var response = Derive("IPM.Note", "FW: " + subject);
			// The forward gets the subject and bodies but none of the attachments, while Outlook's
			// Forward carries the original attachments along.
			response.body = body; response.htmlBody = htmlBody;
			bool cancel = false;
			if (forward != null) forward(response, ref cancel);
			return cancel ? null : response;
		}

		private MailItem Answer(string prefix, ItemEvents_10_ReplyEventHandler handler, bool all)
		{
			var response = Derive("IPM.Note", prefix + subject);
			response.body = body; response.htmlBody = htmlBody;
			response.recipients.Add(SenderEmailAddress.Length > 0 ? SenderEmailAddress : SenderName, OlMailRecipientType.olTo);
			if (all)
				foreach (Recipient r in recipients)
					if (r.Type != (int)OlMailRecipientType.olBCC && r.Address != app.UserAddress)
						response.recipients.Add(r.Name, (OlMailRecipientType)r.Type);
			bool cancel = false;
			if (handler != null) handler(response, ref cancel);
			return cancel ? null : response;
		}

		private MailItemClass Derive(string messageClass, string newSubject)
		{
			var item = new MailItemClass(app, messageClass);
			item.subject = newSubject;
			item.SetFolder((MAPIFolderClass)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts));
			return item;
		}

		internal void SetFolder(MAPIFolderClass to)
		{
			if (folder == to) return;
			if (folder != null) folder.Take(this);
			folder = to;
			if (EntryID != null && folder != null) folder.Put(this);
		}

		internal void Changed()
		{
			Saved = false;
		}

		/// <summary>The item's field of the name, as a form control is bound to it: To, Subject, Body or a user property.</summary>
		internal MSForms.Binding Field(string name)
		{
			switch (name)
			{
				case "To": return new MSForms.Binding(() => To, v => To = Convert.ToString(v));
				case "Subject": return new MSForms.Binding(() => Subject, v => Subject = Convert.ToString(v));
				case "Body": return new MSForms.Binding(() => Body, v => Body = Convert.ToString(v));
			}
			ItemProperty property = properties[name];
			return new MSForms.Binding(() => property.Value, v => property.Value = v);
		}

		internal void RaiseAttachmentAdd(Attachment a) { if (AttachmentAdd != null) AttachmentAdd(a); }

		// host:

		/// <summary>host: the item arrives from a sender and is put in the folder given (Inbox when null).</summary>
		public void Deliver(string senderName, string senderAddress, MAPIFolder to)
		{
			SenderName = senderName;
			SenderEmailAddress = senderAddress;
			ReceivedByName = app.UserAddress;
			ReceivedTime = DateTime.Now;
			recipients.ResolveAll();
			Sent = true;
			UnRead = true;
			EntryID = ((NameSpaceClass)app.Session).NewId(this);
			SetFolder((MAPIFolderClass)(to ?? app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox)));
			Saved = true;
		}

		private ItemEvents_10_OpenEventHandler open;
		private ItemEvents_10_SendEventHandler send;
		private ItemEvents_10_WriteEventHandler write;
		private ItemEvents_10_CloseEventHandler close;
		private ItemEvents_10_ReplyEventHandler reply;
		private ItemEvents_10_ReplyEventHandler replyAll;
		private ItemEvents_10_ForwardEventHandler forward;
		event ItemEvents_10_OpenEventHandler ItemEvents_10_Event.Open { add { open += value; } remove { open -= value; } }
		event ItemEvents_10_SendEventHandler ItemEvents_10_Event.Send { add { send += value; } remove { send -= value; } }
		event ItemEvents_10_WriteEventHandler ItemEvents_10_Event.Write { add { write += value; } remove { write -= value; } }
		event ItemEvents_10_CloseEventHandler ItemEvents_10_Event.Close { add { close += value; } remove { close -= value; } }
		event ItemEvents_10_ReplyEventHandler ItemEvents_10_Event.Reply { add { reply += value; } remove { reply -= value; } }
		event ItemEvents_10_ReplyAllEventHandler ItemEvents_10_Event.ReplyAll
		{
			add { replyAll += new ItemEvents_10_ReplyEventHandler(value); }
			remove { replyAll -= new ItemEvents_10_ReplyEventHandler(value); }
		}
		event ItemEvents_10_ForwardEventHandler ItemEvents_10_Event.Forward { add { forward += value; } remove { forward -= value; } }
		public event ItemEvents_10_AttachmentAddEventHandler AttachmentAdd;
		/// <summary>
		/// PropertyChange is never raised in this stub, not even when Subject, Body or a user
		/// property changes, while Outlook raises it when an item property changes.
		/// </summary>
		public event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
		public event ItemEvents_10_BeforeAttachmentSaveEventHandler BeforeAttachmentSave;

		/// <summary>host: the user opens (saves) the attachment; BeforeAttachmentSave may cancel. True when it was saved to the path.</summary>
		public bool SaveAttachment(int index, string path)
		{
			Attachment a = attachments[index];
			bool cancel = false;
			if (BeforeAttachmentSave != null) BeforeAttachmentSave(a, ref cancel);
			if (cancel) return false;
			a.SaveAsFile(path);
			return true;
		}
	}

	public class NoteItemClass : NoteItem
	{
		public NoteItemClass(string subject) { Subject = subject; }
		public string Subject { get; private set; }
	}

	public class RecipientClass : Recipient
	{
		private readonly RecipientsClass owner;
		private AddressEntryClass entry;

		public RecipientClass(RecipientsClass owner, string name, int type)
		{
			this.owner = owner;
			Name = name;
			Type = type;
		}

		public string Name { get; private set; }
		public string Address { get { return entry == null ? "" : entry.Address; } }
		public string EntryID { get { return entry == null ? null : entry.ID; } }
		public int Type { get; set; }
		public bool Resolved { get { return entry != null; } }
		public OlDisplayType DisplayType { get { return entry == null ? OlDisplayType.olUser : entry.DisplayType; } }
		public AddressEntry AddressEntry { get { return entry; } }

		/// <summary>Looks the name up in the address book; an e-mail address resolves to itself.</summary>
		public bool Resolve()
		{
			entry = owner.Book.Find(Name);
			if (entry != null) Name = entry.Name;
			return entry != null;
		}

		public void Delete() { owner.Delete(this); }
	}

	public class AddressEntryClass : AddressEntry
	{
		public AddressEntryClass(string name, string address, string type, OlDisplayType displayType, params AddressEntryClass[] members)
		{
			Name = name;
			Address = address;
			Type = type;
			DisplayType = displayType;
			ID = "AE:" + type + ":" + address;
			MemberList = new List<AddressEntryClass>(members);
		}

		public string Name { get; private set; }
		public string Address { get; private set; }
		public string ID { get; private set; }
		public string Type { get; private set; }
		public OlDisplayType DisplayType { get; private set; }
		public readonly List<AddressEntryClass> MemberList;
		/// <summary>The members of a distribution list (null for a single entry).</summary>
		public AddressEntries Members { get { return MemberList.Count == 0 ? null : new AddressEntriesClass(MemberList); } }
	}

	public class AddressEntriesClass : OlList<AddressEntry>, AddressEntries
	{
		public AddressEntriesClass(IEnumerable<AddressEntryClass> entries) : base(e => e.Name) { items.AddRange(entries); }

		public AddressEntry this[object Index] { get { return Get(Index); } }
	}

	/// <summary>The user's address book: entries found by name or address.</summary>
	public class AddressBook
	{
		public readonly List<AddressEntryClass> Entries = new List<AddressEntryClass>();

		public AddressEntryClass Find(string nameOrAddress)
		{
			string key = (nameOrAddress ?? "").Trim();
			foreach (AddressEntryClass e in Entries)
				if (string.Equals(e.Name, key, StringComparison.OrdinalIgnoreCase) || string.Equals(e.Address, key, StringComparison.OrdinalIgnoreCase))
					return e;
			if (System.Text.RegularExpressions.Regex.IsMatch(key, @"^[^@\s]+@[^@\s]+$"))
				return new AddressEntryClass(key, key, "SMTP", OlDisplayType.olUser);
			return null;
		}

		public AddressEntryClass FindById(string id)
		{
			foreach (AddressEntryClass e in Entries)
			{
				if (e.ID == id) return e;
				foreach (AddressEntryClass m in e.MemberList) if (m.ID == id) return m;
			}
			if (id != null && id.StartsWith("AE:SMTP:")) return new AddressEntryClass(id.Substring(8), id.Substring(8), "SMTP", OlDisplayType.olUser);
			return null;
		}
	}

	/// <summary>The form of an item: publishing it registers the form's message class with its version.</summary>
	public class FormDescriptionClass : FormDescription
	{
		private readonly ApplicationClass app;

		public FormDescriptionClass(ApplicationClass app, FormTemplate template)
		{
			this.app = app;
			Template = template;
			Name = template.Name;
			Version = template.Version;
			MessageClass = template.MessageClass;
		}

		public FormDescriptionClass(ApplicationClass app, string messageClass)
		{
			this.app = app;
			MessageClass = messageClass;
			FormDescriptionClass published = app.PublishedForm(messageClass);
			if (published != null) { Name = published.Name; Version = published.Version; Template = published.Template; }
		}

		public FormTemplate Template { get; private set; }
		public string Name { get; set; }
		public string Version { get; set; }
		public string MessageClass { get; private set; }

		public void PublishForm(OlFormRegistry Registry, object Folder = null)
		{
			if (string.IsNullOrEmpty(Name)) throw new COMException("The form has no name.", unchecked((int)0x80004005));
			// Registry and Folder play no part here, and the form goes to the application the same
			// way whatever registry is named, while Outlook keeps personal, folder and
			// organization forms in separate libraries.
			MessageClass = "IPM.Note." + Name;
			var published = new FormDescriptionClass(app, Template ?? new FormTemplate(MessageClass)) { Name = Name, Version = Version };
			published.MessageClass = MessageClass;
			published.Template.MessageClass = MessageClass;
			published.Template.Name = Name;
			published.Template.Version = Version;
			app.Publish(published);
		}
	}

	/// <summary>
	/// The host's form template file (the stand-in for an .oft form): plain text lines
	/// "MessageClass: …", "Name: …", "Version: …", "Property: name [Text|YesNo|Integer|Number|DateTime]", "Page: name" and, under a page,
	/// "Control: Kind Name [Field]" (TextBox, Label, CheckBox, CommandButton, OlkTextBox, OlkCommandButton;
	/// the field of the item the control is bound to: To, Subject, Body or a user property)
	/// or "ActiveX: Name, assembly-qualified type".
	/// </summary>
	public class FormTemplate
	{
		public string MessageClass = "IPM.Note";
		public string Name = "";
		public string Version;
		public readonly List<string> Properties = new List<string>();
		public readonly List<KeyValuePair<string, List<string>>> Pages = new List<KeyValuePair<string, List<string>>>();

		public FormTemplate(string messageClass) { MessageClass = messageClass; }

		public static FormTemplate Load(string path)
		{
			if (path == null || !File.Exists(path))
				throw new COMException("Cannot open file: " + path, unchecked((int)0x80030002));
			return Parse(File.ReadAllLines(path));
		}

		public static FormTemplate Parse(IEnumerable<string> lines)
		{
			var t = new FormTemplate("IPM.Note");
			List<string> page = null;
			foreach (string raw in lines)
			{
				int colon = raw.IndexOf(':');
				if (colon < 0 || raw.StartsWith("#")) continue;
				string key = raw.Substring(0, colon).Trim(), value = raw.Substring(colon + 1).Trim();
				switch (key)
				{
					case "MessageClass": t.MessageClass = value; break;
					case "Name": t.Name = value; break;
					case "Version": t.Version = value; break;
					case "Property": t.Properties.Add(value); break;
					case "Page": page = new List<string>(); t.Pages.Add(new KeyValuePair<string, List<string>>(value, page)); break;
					case "Control": case "ActiveX": if (page != null) page.Add(key + ":" + value); break;
				}
			}
			return t;
		}

		/// <summary>The template's lines (Load reads them back).</summary>
		internal IEnumerable<string> Lines()
		{
			yield return "MessageClass: " + MessageClass;
			yield return "Name: " + Name;
			if (Version != null) yield return "Version: " + Version;
			foreach (string p in Properties) yield return "Property: " + p;
			foreach (KeyValuePair<string, List<string>> p in Pages)
			{
				yield return "Page: " + p.Key;
				foreach (string c in p.Value) yield return c.Insert(c.IndexOf(':') + 1, " ");
			}
		}

		public void Apply(MailItemClass item, PagesClass pages, ItemPropertiesClass properties)
		{
			foreach (string p in Properties)
			{
				string[] nameAndType = p.Split(' ');
				OlUserPropertyType type = OlUserPropertyType.olText;
				if (nameAndType.Length > 1) type = (OlUserPropertyType)Enum.Parse(typeof(OlUserPropertyType), "ol" + nameAndType[1]);
				properties.Add(nameAndType[0], type);
			}
			foreach (KeyValuePair<string, List<string>> p in Pages)
			{
				var form = (MSForms.UserFormClass)pages.Add(p.Key);
				var controls = (MSForms.ControlsClass)form.Controls;
				float top = 8;
				foreach (string c in p.Value)
				{
					if (c.StartsWith("ActiveX:"))
					{
						string[] parts = c.Substring(8).Split(new[] { ',' }, 2);
						System.Type type = System.Type.GetType(parts[1].Trim(), true);
						controls.AddObject(parts[0].Trim(), Activator.CreateInstance(type));
						continue;
					}
					string[] kn = c.Substring(8).Trim().Split(' ');
					MSForms.Control control = NewControl(kn[0]);
					control.Name = kn[1];
					if (kn.Length > 2) control.Field = item.Field(kn[2]);
					control.Left = 8; control.Top = top; control.Width = 300; control.Height = 20;
					top += 24;
					controls.Add(control);
				}
			}
		}

		private static MSForms.Control NewControl(string kind)
		{
			switch (kind)
			{
				case "TextBox": return new MSForms.TextBox();
				case "Label": return new MSForms.Label();
				case "CheckBox": return new MSForms.CheckBox();
				case "CommandButton": return new MSForms.CommandButton();
				case "OlkTextBox": return new Outlook2007.OlkTextBox();
				case "OlkCommandButton": return new Outlook2007.OlkCommandButton();
				default: throw new COMException("Unknown control kind " + kind);
			}
		}
	}
}
