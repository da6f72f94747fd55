/*
 * Immutable description of a file or folder on the server, built from raw values or from a
 * THRUFile's or THRUFolder's data. Accept passes it to the visitor's remote overload. Equality and
 * hashing use only id and type, so two instances with different names but the same id and type are
 * equal.
 */
using System;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.Common.Distribution
{
	/// <summary>
	/// File or folder that already stands on the server. Identity is the type and server id.
	/// </summary>
	[Serializable]
	public class RemoteAttachment : IAttachment
	{
		private FileFolderType type;
		private string name;
		private int id;

		public RemoteAttachment(FileFolderType type, string name, int id)
		{
			this.type = type;
			this.name = name;
			this.id = id;
		}

		public RemoteAttachment(THRUFile file) : this(FileFolderType.File, file.Data.Name, file.Data.FileID)
		{}

		/// <summary>
		/// The server's folder type value is cast straight to FileFolderType, so the two numberings
		/// must line up.
		/// </summary>
		public RemoteAttachment(THRUFolder folder) : this((FileFolderType) folder.Data.FolderType, folder.Data.Name, folder.Data.FolderID)
		{}

		public FileFolderType Type
		{
			get { return type; }
		}

		public int Id
		{
			get { return id; }
		}

		public bool IsCreatedOnServer
		{
			get { return true; }
		}

		public string Name
		{
			get { return name; }
		}

		public void Accept(IAttachmentVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override int GetHashCode()
		{
			// Uses the same two fields as Equals, so equal attachments hash alike.
			return id.GetHashCode() + 29 * type.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			RemoteAttachment attachment = obj as RemoteAttachment;
			if (attachment == null) return false;
			return id == attachment.id && type == attachment.type;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
