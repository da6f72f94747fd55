using System.Drawing;

namespace NORSALIO.Common.Distribution
{
	/// <summary>
	/// What the attachment details dialog shows of one attachment.
	/// </summary>
	public struct AttachmentInfo
	{
		public string path;
		public string name;
		public Image icon;
		public long size;
		public AttachmentLocation location;
		public string serverUrl;
	}
}
