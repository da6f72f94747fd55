/*
 * Model folder backed by a web service folder record. The factory chooses the key: FromData uses
 * THRUFolderKey for the normal tree, and FromSearch uses SearchResultKey for the search folder, so
 * one server folder can sit in both places. Children are fetched page by page from the service by
 * folder id, and UpdateFromServer replaces the record.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.THRU
{
	public class THRUFolder : FolderBase
	{
		protected NORSALIOFolderData data;
		private UniversalDateTime created;
		private UniversalDateTime modified;

		protected THRUFolder(NORSALIOFolderData data, IModelEntryKey entryKey) : base(entryKey)
		{
			this.data = data;
            // The dates are read once here; UpdateFromServer swaps data but leaves these values as
            // they were.
            this.created = new UniversalDateTime(data.DateCreated, false);
            this.modified = new UniversalDateTime(data.DateModified, false);
		}

		public static THRUFolder FromData(NORSALIOFolderData folderData)
		{
			return new THRUFolder(folderData, THRUFolderKey.FromData(folderData));
		}

		public static THRUFolder FromSearch(NORSALIOFolderData folderData)
		{
			return new THRUFolder(folderData, SearchResultKey.FromData(folderData));
		}

		public NORSALIOFolderData Data
		{
			get { return data; }
		}

		public override string Name
		{
			get
			{
				return data.Name;
			}
		}

		public override void Accept(IFolderVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override string ToString()
		{
			return "THRUFolder:" + data.Name + "[" + data.FolderID + "]";
		}

        public virtual void UpdateFromServer(IFTHWebService service)
        {
            // Re-fetches the record by the current FolderID; the key passed to the constructor
            // stays the same.
            data = service.GetFolder(data.FolderID);
        }

		/// <summary>
		/// offset and length page through the folder's children, as BaseTHRUFolderLoader does with
		/// CHUNK_SIZE.
		/// </summary>
		public virtual NORSALIOFileData[] GetFiles(IFTHWebService service, int offset, int length)
		{
			return service.GetFiles(Data.FolderID, offset, length);
		}

		public virtual NORSALIOFolderData[] GetFolders(IFTHWebService service, int offset, int length)
		{
			return service.GetFolders(Data.FolderID, offset, length);
		}

		public bool IsCommon
		{
			// True when FolderType is 0.
			get { return Data.FolderType == 0; }
		}

        public override UniversalDateTime Created
        {
            get { return this.created; }
        }

        public override UniversalDateTime Modified
        {
            get { return this.modified; }
        }
	}
}
