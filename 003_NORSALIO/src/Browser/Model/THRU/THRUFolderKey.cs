/*
 * Identity of a server folder in the model, by folder id only. A key equals another THRUFolderKey
 * with the same id and is never equal to other key types or null. The public constructor, FromData
 * and ById all build the same kind of key, so a key made from an id alone equals one made from a
 * record.
 */
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.THRU
{
	public class THRUFolderKey : IModelEntryKey
	{
		private static readonly int thruFolderHash = "{43649F90-85F1-4098-82FE-D33AF619EC39}".GetHashCode();
		private int id;

        public THRUFolderKey(int folderID)
        {
            this.id = folderID;
        }
        
		public static THRUFolderKey FromData(NORSALIOFolderData data)
		{
			return new THRUFolderKey(data.FolderID);
		}

        public static THRUFolderKey ById(int folderId)
        {
            return new THRUFolderKey(folderId);
        }

		public int Id
		{
			get { return id; }
		}

		#region Equals
		public override bool Equals(object obj)
		{
			THRUFolderKey other = obj as THRUFolderKey;
			if (other == null) return false;
			return this.id == other.id;
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			// For id 10 the hash is the seed plus 290; a THRUFileKey with the same id starts from
			// a different seed string.
			return thruFolderHash + 29 * id;
		}
		#endregion

		public override string ToString()
		{
			return "THRUFolderKey:" + id;
		}
	}
}
