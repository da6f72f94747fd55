/*
 * Helpers for two drag-and-drop payloads: shell file lists under FileDrop for upload, and a
 * Selection stored under a custom format for moves.
 */
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.Utils
{
	using NORSALIO.Browser;
	using System.IO;

	public class DragNDropUtils
	{
		public static readonly string FORMAT_FOR_UPLOAD = DataFormats.FileDrop;
		public static readonly string FORMAT_FOR_MOVE = "THRUFilesFolders";

		public static bool AcceptUploadData(IDataObject data)
		{
			if (!data.GetDataPresent(FORMAT_FOR_UPLOAD)) return false;

			string[] dataStrings = GetUploadData(data);
			foreach (string dataString in dataStrings)
			{
				// Path.GetDirectoryName returns null for a root such as a drive root, so one root
				// in the drop rejects the whole drop.
				if (Path.GetDirectoryName(dataString) == null)
				{
					return false;
				}
			}
			return true;
		}

		public static string[] GetUploadData(IDataObject data)
		{
			return (string[])data.GetData(FORMAT_FOR_UPLOAD);
		}


		public static bool MoveDataPresent(IDataObject data)
		{
			return data.GetDataPresent(FORMAT_FOR_MOVE);
		}

		public static Selection GetMoveData(IDataObject data)
		{
			return (Selection)data.GetData(FORMAT_FOR_MOVE);
		}

		public static DataObject PackMoveData(Selection data)
		{
			// The counterpart of GetMoveData: the Selection is stored under FORMAT_FOR_MOVE, which
			// MoveDataPresent checks.
			return new DataObject(FORMAT_FOR_MOVE, data);
		}
	}
}
