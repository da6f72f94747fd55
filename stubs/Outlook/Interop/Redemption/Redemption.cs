// Stand-in for the Outlook host's Redemption library (the safe MAPI wrappers the add-in uses to
// read items and recipients without Outlook's security prompts). The objects work on the
// in-memory items of the Outlook stand-in. They are created by ProgId "Redemption.<class name>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
	public enum rdoFolderKind { fkRoot = 0, fkGeneric = 1, fkSearch = 2 }

	public interface AddressEntry
	{
		string Name { get; }
		string Address { get; }
		string ID { get; }
		string Type { get; }
		int DisplayType { get; }
		object Members { get; }
		void Cleanup();
	}

	public interface AddressEntries : IEnumerable
	{
		int Count { get; }
		AddressEntry Item(int Index);
	}

	public interface SafeRecipient
	{
		string Name { get; }
		string Address { get; }
		string EntryID { get; }
		bool Resolved { get; }
		int Type { get; set; }
		int DisplayType { get; }
		AddressEntry AddressEntry { get; }
		bool Resolve(bool ShowDialog);
	}

	public interface SafeRecipients : IEnumerable
	{
		int Count { get; }
		SafeRecipient Item(int Index);
		SafeRecipient Add(string Name);
		bool ResolveAll();
	}

	public interface SafeMailItem
	{
		object Item { get; set; }
		string ReceivedByName { get; }
		string Body { get; }
		string HTMLBody { get; }
		string RTFBody { get; }
		SafeRecipients Recipients { get; }
		SafeRecipients ReplyRecipients { get; }
	}

	public interface SafeInspector
	{
		object Item { get; set; }
		object WordEditor { get; }
		object HTMLEditor { get; }
	}

	public interface MAPIUtils
	{
		void Cleanup();
	}

	public interface RDOAddressEntry
	{
		string Name { get; }
		string Address { get; }
		string EntryID { get; }
		string SMTPAddress { get; }
	}

	public interface RDORecipient
	{
		string Name { get; }
		string Address { get; }
		string EntryID { get; }
		int Type { get; }
	}

	public interface RDORecipients : IEnumerable
	{
		int Count { get; }
		RDORecipient Item(object Index);
		RDORecipient Add(object Name);
		bool ResolveAll(bool ShowDialog = false, object ParentWndHandle = null);
	}

	public interface IRDOMail
	{
		string EntryID { get; }
		string Subject { get; }
		RDORecipients Recipients { get; }
		void Save();
		void Delete();
		RDOMail Reply();
		RDOMail ReplyAll();
		RDOMail Forward();
	}

	public interface RDOMail : IRDOMail { }

	public interface RDOFolder
	{
		string Name { get; }
		string EntryID { get; }
		RDOFolder Parent { get; }
		rdoFolderKind FolderKind { get; }
	}

	public interface RDOSession
	{
		object MAPIOBJECT { get; set; }
		RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null);
		RDOMail GetMessageFromID(string EntryIDMsg, object EntryIDStore = null, object Flags = null);
		RDOAddressEntry GetAddressEntryFromID(string EntryID, object Flags = null);
	}

	internal static class Items
	{
		public static MailItemClass Mail(object item)
		{
			var mail = item as MailItemClass;
			if (mail == null) throw new COMException("Item is not a message.", unchecked((int)0x80070057));
			return mail;
		}
	}

	[ProgId("Redemption.ThruSafeMailItem")]
	public class ThruSafeMailItem : SafeMailItem
	{
		public object Item { get; set; }
		private MailItemClass Mail { get { return Items.Mail(Item); } }
		public string ReceivedByName { get { return Mail.ReceivedByName; } }
		public string Body { get { return Mail.Body; } }
		public string HTMLBody { get { return Mail.HTMLBody; } }
		/// <summary>
		/// Wraps the plain body in a bare RTF group, without escaping braces or backslashes in the
		/// text; Redemption returns the message's stored RTF instead.
		/// </summary>
		public string RTFBody { get { return "{\\rtf1 " + Mail.Body + "}"; } }
		public SafeRecipients Recipients { get { return new Recipients(Mail.Recipients); } }
		/// <summary>Whom a reply goes to: the sender of the item.</summary>
		public SafeRecipients ReplyRecipients
		{
			get
			{
				var reply = new MailItemClass(Mail.App, "IPM.Note");
				reply.Recipients.Add(Mail.SenderEmailAddress.Length > 0 ? Mail.SenderEmailAddress : Mail.SenderName);
				return new Recipients(reply.Recipients);
			}
		}
	}

	[ProgId("Redemption.ThruSafeInspector")]
	public class ThruSafeInspector : SafeInspector
	{
		public object Item { get; set; }
		public object WordEditor { get { return ((_Inspector)Item).WordEditor; } }
		public object HTMLEditor { get { return ((_Inspector)Item).HTMLEditor; } }
	}

	[ProgId("Redemption.ThruMAPIUtils")]
	public class ThruMAPIUtils : MAPIUtils
	{
		/// <summary>
		/// Does nothing in this stub; Redemption's Cleanup releases the MAPI objects the utility
		/// holds.
		/// </summary>
		public void Cleanup() { }
	}

	internal class Recipients : SafeRecipients
	{
		private readonly Microsoft.Office.Interop.Outlook.Recipients inner;
		public Recipients(Microsoft.Office.Interop.Outlook.Recipients inner) { this.inner = inner; }
		public int Count { get { return inner.Count; } }
		public SafeRecipient Item(int Index) { return new Recipient(inner[Index]); }
		public SafeRecipient Add(string Name) { return new Recipient(inner.Add(Name)); }
		public bool ResolveAll() { return inner.ResolveAll(); }
		public IEnumerator GetEnumerator() { foreach (Microsoft.Office.Interop.Outlook.Recipient r in inner) yield return new Recipient(r); }
	}

	internal class Recipient : SafeRecipient, RDORecipient
	{
		private readonly Microsoft.Office.Interop.Outlook.Recipient inner;
		public Recipient(Microsoft.Office.Interop.Outlook.Recipient inner) { this.inner = inner; }
		public string Name { get { return inner.Name; } }
		public string Address { get { return inner.Address; } }
		public string EntryID { get { return inner.EntryID; } }
		public bool Resolved { get { return inner.Resolved; } }
		public int Type { get { return inner.Type; } set { inner.Type = value; } }
		public int DisplayType { get { return (int)inner.DisplayType; } }
		public AddressEntry AddressEntry { get { return inner.AddressEntry == null ? null : new Entry((AddressEntryClass)inner.AddressEntry); } }
		/// <summary>
		/// ShowDialog is ignored here, so no address-book dialog ever appears; Redemption shows one
		/// for an ambiguous name when it is true.
		/// </summary>
		public bool Resolve(bool ShowDialog) { return inner.Resolve(); }
	}

	internal class Entry : AddressEntry, RDOAddressEntry
	{
		private readonly AddressEntryClass inner;
		public Entry(AddressEntryClass inner) { this.inner = inner; }
		public string Name { get { return inner.Name; } }
		public string Address { get { return inner.Address; } }
		public string ID { get { return inner.ID; } }
		public string EntryID { get { return inner.ID; } }
		/// <summary>The SMTP address; an Exchange entry's address stands for it here.</summary>
		public string SMTPAddress { get { return inner.Address; } }
		public string Type { get { return inner.Type; } }
		public int DisplayType { get { return (int)inner.DisplayType; } }
		public object Members { get { return inner.MemberList.Count == 0 ? null : new Entries(inner.MemberList); } }
		public void Cleanup() { }
	}

	internal class Entries : AddressEntries
	{
		private readonly List<AddressEntryClass> inner;
		public Entries(List<AddressEntryClass> inner) { this.inner = inner; }
		public int Count { get { return inner.Count; } }
		public AddressEntry Item(int Index) { return new Entry(inner[Index - 1]); }
		public IEnumerator GetEnumerator() { foreach (AddressEntryClass e in inner) yield return new Entry(e); }
	}

	internal class Mail : RDOMail
	{
		private readonly MailItemClass inner;
		public Mail(MailItemClass inner) { this.inner = inner; }
		public string EntryID { get { return inner.EntryID; } }
		public string Subject { get { return inner.Subject; } }
		public RDORecipients Recipients { get { return new RdoRecipients(inner.Recipients); } }
		public void Save() { inner.Save(); }
		public void Delete() { inner.Delete(); }
		/// <summary>Replies made through Redemption raise none of Outlook's item events.</summary>
		public RDOMail Reply() { return new Mail(Answer("RE: ", false)); }
		public RDOMail ReplyAll() { return new Mail(Answer("RE: ", true)); }
		public RDOMail Forward()
		{
			var f = Draft("FW: ");
			return new Mail(f);
		}

		private MailItemClass Answer(string prefix, bool all)
		{
			MailItemClass a = Draft(prefix);
			a.Recipients.Add(inner.SenderEmailAddress.Length > 0 ? inner.SenderEmailAddress : inner.SenderName);
			if (all)
				foreach (Microsoft.Office.Interop.Outlook.Recipient r in inner.Recipients)
					if (r.Address != inner.App.UserAddress) a.Recipients.Add(r.Name);
			return a;
		}

		private MailItemClass Draft(string prefix)
		{
			var a = new MailItemClass(inner.App, "IPM.Note");
			a.Subject = prefix + inner.Subject;
			a.Body = inner.Body;
			return a;
		}
	}

	internal class RdoRecipients : RDORecipients
	{
		private readonly Microsoft.Office.Interop.Outlook.Recipients inner;
		public RdoRecipients(Microsoft.Office.Interop.Outlook.Recipients inner) { this.inner = inner; }
		public int Count { get { return inner.Count; } }
		public RDORecipient Item(object Index) { return new Recipient(inner[Index]); }
		/// <summary>Adds a recipient by name, or a copy of another recipient (its name and type).</summary>
		public RDORecipient Add(object Name)
		{
			var other = Name as RDORecipient;
			Microsoft.Office.Interop.Outlook.Recipient added = inner.Add(other != null ? other.Name : Convert.ToString(Name));
			if (other != null) added.Type = other.Type;
			return new Recipient(added);
		}
		/// <summary>
		/// Both arguments are ignored: no dialog is shown and no parent window is used, whereas
		/// Redemption can prompt the user for ambiguous names.
		/// </summary>
		public bool ResolveAll(bool ShowDialog = false, object ParentWndHandle = null) { return inner.ResolveAll(); }
		public IEnumerator GetEnumerator() { foreach (Microsoft.Office.Interop.Outlook.Recipient r in inner) yield return new Recipient(r); }
	}

	/// <summary>
	/// A folder of the store. The mailbox's top folder (Outlook's root of the folder list) sits in
	/// the store's root folder, as in MAPI; the root has no parent.
	/// </summary>
	internal class Folder : RDOFolder
	{
		private readonly MAPIFolderClass inner;
		public Folder(MAPIFolderClass inner) { this.inner = inner; }
		public string Name { get { return inner == null ? "Root" : inner.Name; } }
		public string EntryID { get { return inner == null ? "ROOT" : inner.EntryID; } }
		public RDOFolder Parent
		{
			get
			{
				if (inner == null) return null;
				var p = inner.Parent as MAPIFolderClass;
				return new Folder(p);
			}
		}
		public rdoFolderKind FolderKind { get { return inner == null ? rdoFolderKind.fkRoot : rdoFolderKind.fkGeneric; } }
	}

	/// <summary>An RDO session: bound to Outlook's session through MAPIOBJECT, it finds folders, messages and address entries by id.</summary>
	[ProgId("Redemption.ThruRDOSession")]
	public class ThruRDOSession : RDOSession
	{
		private NameSpaceClass session;

		public object MAPIOBJECT
		{
			get { return session; }
			set { session = (NameSpaceClass)value; }
		}

		private NameSpaceClass Session
		{
			get { if (session == null) throw new COMException("The session is not logged on.", unchecked((int)0x80040111)); return session; }
		}

		/// <summary>
		/// EntryIDStore and Flags are ignored in this stub, and the folder is looked up in
		/// Outlook's session by its id alone; Redemption uses the store id to open the folder in
		/// that store.
		/// </summary>
		public RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null)
		{
			return new Folder((MAPIFolderClass)Session.GetFolderFromID(EntryIDFolder));
		}

		public RDOMail GetMessageFromID(string EntryIDMsg, object EntryIDStore = null, object Flags = null)
		{
			return new Mail(Items.Mail(Session.GetItemFromID(EntryIDMsg)));
		}

		public RDOAddressEntry GetAddressEntryFromID(string EntryID, object Flags = null)
		{
			AddressEntryClass e = Session.App.AddressBook.FindById(EntryID);
			if (e == null) throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
			return new Entry(e);
		}
	}
}
