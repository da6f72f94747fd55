// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook): the 1-based collections of the
// object model, kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>A 1-based list, looked up by index or by the name the owner gives each element.</summary>
	public class OlList<T> : IEnumerable
	{
		protected readonly List<T> items = new List<T>();
		private readonly Func<T, string> nameOf;

		public OlList(Func<T, string> nameOf) { this.nameOf = nameOf; }

		public int Count { get { return items.Count; } }

		public IList<T> All { get { return items; } }

		public T Get(object index)
		{
			if (index is int || index is short || index is long)
			{
				int i = Convert.ToInt32(index);
				if (i < 1 || i > items.Count)
					throw new COMException("Array index out of bounds.", unchecked((int)0x8002000B));
				return items[i - 1];
			}
			string name = Convert.ToString(index);
			foreach (T item in items)
				if (nameOf != null && string.Equals(nameOf(item), name, StringComparison.OrdinalIgnoreCase))
					return item;
			throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
		}

		public void Add(T item) { items.Add(item); }

		public void Remove(int index) { Get(index); items.RemoveAt(index - 1); }

		public bool RemoveItem(T item) { return items.Remove(item); }

		public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
	}

	public class FoldersClass : OlList<MAPIFolder>, Folders
	{
		private readonly MAPIFolderClass owner;

		public FoldersClass(MAPIFolderClass owner) : base(f => f.Name) { this.owner = owner; }

		public MAPIFolder this[object Index] { get { return Get(Index); } }

		public MAPIFolder Add(string Name, object Type = null)
		{
			foreach (MAPIFolder f in items)
				if (string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase))
					throw new COMException("Cannot create the folder.", unchecked((int)0x80040604));
			// The type is a default folder kind or a folder class such as "IPF.Note"; either way the
			// new folder holds mail, as its parent does.
			var folder = new MAPIFolderClass(owner.NameSpace, owner, Name, owner.DefaultItemType);
			items.Add(folder);
			return folder;
		}
	}

	public class ItemsClass : OlList<object>, Items
	{
		private readonly MAPIFolderClass owner;

		public ItemsClass(MAPIFolderClass owner) : base(null) { this.owner = owner; }

		public object this[object Index] { get { return Get(Index); } }

		/// <summary>Creates an item of the message class given (IPM.Note when none) in this folder.</summary>
		public object Add(object Type = null)
		{
			string messageClass = Type == null || Type == System.Type.Missing || Type is System.Reflection.Missing ? "IPM.Note" : Convert.ToString(Type);
			// Any OlItemType, including appointment, contact or task, gives a mail item of class
			// IPM.Note in this stub, while Outlook creates an item of the type given.
			if (Type is OlItemType) messageClass = "IPM.Note";
			var item = new MailItemClass(owner.NameSpace.App, messageClass);
			item.SetFolder(owner);
			return item;
		}

		public event ItemsEvents_ItemAddEventHandler ItemAdd;

		internal void Added(object item)
		{
			items.Add(item);
			if (ItemAdd != null) ItemAdd(item);
		}
	}

	public class SelectionClass : OlList<object>, Selection
	{
		public SelectionClass(IEnumerable<object> selected) : base(null) { items.AddRange(selected); }

		public object this[object Index] { get { return Get(Index); } }
	}

	public class ExplorersClass : OlList<Explorer>, Explorers
	{
		public ExplorersClass() : base(null) { }

		public Explorer this[object Index] { get { return Get(Index); } }

		public event ExplorersEvents_NewExplorerEventHandler NewExplorer;

		internal void Opened(Explorer explorer, bool raise)
		{
			items.Add(explorer);
			if (raise && NewExplorer != null) NewExplorer(explorer);
		}
	}

	public class InspectorsClass : OlList<Inspector>, Inspectors
	{
		public InspectorsClass() : base(null) { }

		public Inspector this[object Index] { get { return Get(Index); } }

		public event InspectorsEvents_NewInspectorEventHandler NewInspector;

		internal void Opened(Inspector inspector)
		{
			items.Add(inspector);
			if (NewInspector != null) NewInspector(inspector);
		}
	}

	public class PagesClass : OlList<object>, Pages
	{
		public PagesClass() : base(p => p is MSForms.UserFormClass ? ((MSForms.UserFormClass)p).Name : null) { }

		public object this[object Index] { get { return Get(Index); } }

		public object Add(object Name)
		{
			var page = new MSForms.UserFormClass(Convert.ToString(Name), 600, 400);
			items.Add(page);
			return page;
		}

		public void Remove(object Index)
		{
			items.Remove(Get(Index));
		}
	}

	public class AttachmentsClass : OlList<Attachment>, Attachments
	{
		private readonly MailItemClass owner;

		public AttachmentsClass(MailItemClass owner) : base(a => a.DisplayName) { this.owner = owner; }

		public Attachment this[object Index] { get { return Get(Index); } }

		/// <summary>Attaches a copy of the file (or a link to it); a missing file fails as in Outlook.</summary>
		public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
		{
			// Source is taken only as a file path, so an Outlook item passed to be embedded fails
			// the file check here, while Outlook also accepts an item as the source.
			string path = Convert.ToString(Source);
			if (!System.IO.File.Exists(path))
				throw new COMException("Cannot find this file. Verify the path and file name are correct.", unchecked((int)0x80070002));
			var type = Type is OlAttachmentType ? (OlAttachmentType)Type : OlAttachmentType.olByValue;
			string display = DisplayName is string ? (string)DisplayName : System.IO.Path.GetFileName(path);
			var attachment = new AttachmentClass(this, path, type, display);
			items.Add(attachment);
			owner.Changed();
			owner.RaiseAttachmentAdd(attachment);
			return attachment;
		}

		internal int IndexOf(Attachment a) { return items.IndexOf(a) + 1; }

		internal void Delete(Attachment a) { items.Remove(a); owner.Changed(); }
	}

	public class AttachmentClass : Attachment
	{
		private readonly AttachmentsClass owner;
		private readonly byte[] data;

		public AttachmentClass(AttachmentsClass owner, string path, OlAttachmentType type, string displayName)
		{
			this.owner = owner;
			Type = type;
			DisplayName = displayName;
			FileName = System.IO.Path.GetFileName(path);
			PathName = type == OlAttachmentType.olByReference ? path : "";
			data = type == OlAttachmentType.olByValue ? System.IO.File.ReadAllBytes(path) : null;
		}

		public string DisplayName { get; set; }
		public string FileName { get; private set; }
		public string PathName { get; private set; }
		public int Index { get { return owner.IndexOf(this); } }
		public int Position { get { return Index; } }
		public OlAttachmentType Type { get; private set; }

		public void Delete() { owner.Delete(this); }

		public void SaveAsFile(string Path)
		{
			if (data != null) System.IO.File.WriteAllBytes(Path, data);
			else System.IO.File.Copy(PathName, Path, true);
		}
	}

	public class RecipientsClass : OlList<Recipient>, Recipients
	{
		private readonly MailItemClass owner;

		public RecipientsClass(MailItemClass owner) : base(r => r.Name) { this.owner = owner; }

		public Recipient this[object Index] { get { return Get(Index); } }

		public Recipient Add(string Name) { return Add(Name, OlMailRecipientType.olTo); }

		internal Recipient Add(string name, OlMailRecipientType type)
		{
			var recipient = new RecipientClass(this, name, (int)type);
			items.Add(recipient);
			owner.Changed();
			return recipient;
		}

		public bool ResolveAll()
		{
			bool all = true;
			foreach (Recipient r in items) all &= r.Resolve();
			return all;
		}

		internal void Delete(Recipient r) { items.Remove(r); owner.Changed(); }

		internal AddressBook Book { get { return owner.App.AddressBook; } }

		/// <summary>The names of the recipients of one type, as the To, CC and BCC fields show them.</summary>
		internal string Names(OlMailRecipientType type)
		{
			var names = new List<string>();
			foreach (Recipient r in items) if (r.Type == (int)type) names.Add(r.Name);
			return string.Join("; ", names.ToArray());
		}

		internal void SetNames(OlMailRecipientType type, string value)
		{
			items.RemoveAll(r => r.Type == (int)type);
			foreach (string name in (value ?? "").Split(';'))
				if (name.Trim().Length > 0) items.Add(new RecipientClass(this, name.Trim(), (int)type));
			owner.Changed();
		}
	}

	public class ItemPropertiesClass : OlList<ItemProperty>, ItemProperties, UserProperties
	{
		private readonly MailItemClass owner;

		public ItemPropertiesClass(MailItemClass owner) : base(p => p.Name) { this.owner = owner; }

		/// <summary>A property by index, or by name (null when the item has no property of that name).</summary>
		public ItemProperty this[object Index] { get { return Index is string ? (ItemProperty)Find((string)Index) : Get(Index); } }

		UserProperty UserProperties.this[object Index] { get { return (UserProperty)this[Index]; } }

		public ItemProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
		{
			foreach (ItemProperty p in items)
				if (string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)) return p;
			var property = new ItemPropertyClass(Name, Type, owner);
			items.Add(property);
			return property;
		}

		UserProperty UserProperties.Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat)
		{
			return (UserProperty)Add(Name, Type, AddToFolderFields, DisplayFormat);
		}

		public UserProperty Find(string Name, object Custom = null)
		{
			foreach (ItemProperty p in items)
				if (string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)) return (UserProperty)p;
			return null;
		}
	}

	public class ItemPropertyClass : ItemProperty, UserProperty
	{
		private readonly MailItemClass owner;
		private object value;

		/// <summary>A new property holds its type's empty value, as the host gives it.</summary>
		public ItemPropertyClass(string name, OlUserPropertyType type, MailItemClass owner)
		{
			this.owner = owner;
			Name = name;
			Type = type;
			switch (type)
			{
				case OlUserPropertyType.olYesNo: Value = false; break;
				case OlUserPropertyType.olInteger: Value = 0; break;
				case OlUserPropertyType.olNumber: Value = 0.0; break;
				case OlUserPropertyType.olDateTime: Value = new DateTime(4501, 1, 1); break;
				default: Value = ""; break;
			}
		}

		public string Name { get; private set; }
		/// <summary>A change of the value leaves the item unsaved, as in Outlook.</summary>
		public object Value { get { return value; } set { this.value = value; owner.Changed(); } }
		public OlUserPropertyType Type { get; private set; }
	}

	/// <summary>The options dialog's pages: each Add puts the add-in's page (a WinForms control) in the dialog.</summary>
	public class PropertyPagesClass : OlList<object>, PropertyPages
	{
		public readonly List<string> Titles = new List<string>();

		public PropertyPagesClass() : base(null) { }

		public object this[object Index] { get { return Get(Index); } }

		public void Add(object Page, string Title)
		{
			items.Add(Page);
			Titles.Add(Title);
		}

		public void Remove(object Index)
		{
			int i = Convert.ToInt32(Index);
			Get(i);
			items.RemoveAt(i - 1);
			Titles.RemoveAt(i - 1);
		}
	}
}
