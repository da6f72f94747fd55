using System.Windows.Forms;
using NORSALIO.Serialization;
using NORSALIO.Common.FSWrappers;
using NORSALIO.Common.Digest;

namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// Saved form bounds and window state, restored when the form reopens.
	/// </summary>
	public interface IFormLayoutParameters
	{
		int Height { get; set; }
		int Left { get; set; }
		int Top { get; set; }
		int Width { get; set; }
		FormWindowState WindowState { get; set; }
	}
}
