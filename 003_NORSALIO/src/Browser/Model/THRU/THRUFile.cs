/*
 * Presents one server file in the browser model by wrapping the web service's file data. The two
 * factories differ only in the entry key they give it: FromData uses a THRUFileKey and FromSearch
 * a SearchResultKey. A search hit is therefore a separate model entry from the same file reached
 * any other way. Accept sends visitors to the THRUFile overload.
 */
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common;
using static NORSALIO.Platform.ShellDll;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.THRU
{
	/// <summary>
	/// A file on the server, wrapping its web service data.
	/// </summary>
	public class THRUFile : FileBase
	{
		private NORSALIOFileData data;
		private UniversalDateTime created;
		private UniversalDateTime modified;

		protected THRUFile(NORSALIOFileData data, IModelEntryKey entryKey) : base(entryKey)
		{
			this.data = data;
			// Created and Modified are converted once here. UpdateData later swaps the data that
			// Name and Size read, but leaves these two as they were.
			this.created = new UniversalDateTime(data.DateCreated, false);
			this.modified = new UniversalDateTime(data.DateModified, false);
		}

		public static THRUFile FromData(NORSALIOFileData fileData)
		{
			return new THRUFile(fileData, THRUFileKey.FromData(fileData));
		}

		public static THRUFile FromSearch(NORSALIOFileData fileData)
		{
			return new THRUFile(fileData, SearchResultKey.FromData(fileData));
		}

		public NORSALIOFileData Data
		{
			get { return data; }
		}

		/// <summary>
		/// Takes the file's data as the server returns it now.
		/// </summary>
		public void UpdateData(NORSALIOFileData data)
		{
			this.data = data;
		}

		public override string Name
		{
			get { return data.Name; }
		}

		public override long Size
		{
			get { return data.Size; }
		}

		/// <summary>
		/// The shell's type name for the file's extension.
		/// </summary>
		public override string Type
		{
			// Looked up again through the shell on every read, from the name alone, with nothing
			// cached.
			get { return FSUtils.GetShellItemInfo(Name, SHGFI.TYPENAME).szTypeName; }
		}

		public override UniversalDateTime Created
		{
			get { return created; }
		}

		public override UniversalDateTime Modified
		{
			get { return modified; }
		}

		public override void Accept(IFileVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override string ToString()
		{
			return "THRUFile:" + data.Name + "[" + data.FileID + "]";
		}
	}
}
