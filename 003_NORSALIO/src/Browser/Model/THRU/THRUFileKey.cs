/*
 * Identity of a server file in the model. Two keys are equal only when both are THRUFileKey with
 * the same FileID, and the hash is a fixed seed plus 29 times the id. Instances come only from
 * FromData.
 */
using NORSALIO.Browser.Model.Utils;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.THRU
{
	public class THRUFileKey : IModelEntryKey
	{
		private static readonly int thruFileHash = "{99A8979B-6438-465a-AE09-6AA32468CCBF}".GetHashCode();
		private int id;

		private THRUFileKey(NORSALIOFileData data)
		{
			this.id = data.FileID;
		}
		
		public static THRUFileKey FromData(NORSALIOFileData data)
		{
			return new THRUFileKey(data);
		}

		public int Id
		{
			get { return id; }
		}

		#region Equals
		public override bool Equals(object obj)
		{
			THRUFileKey other = obj as THRUFileKey;
			if (other == null) return false;
			return this.id == other.id;
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			// Wraps on overflow in the default unchecked context; id 3 gives the seed plus 87.
			return thruFileHash + 29 * id;
		}
		#endregion

		public override string ToString()
		{
			return "THRUFileKey:" + id;
		}
	}
}
