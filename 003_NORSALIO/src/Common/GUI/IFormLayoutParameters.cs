/*
 * Holds a form's bounds as settable int left, top, width and height, plus its FormWindowState.
 */
using System.Windows.Forms;
using NORSALIO.Common.FSWrappers;

namespace NORSALIO.Common.GUI
{
	public interface IFormLayoutParameters
	{
		int Height { get; set; }
		int Left { get; set; }
		int Top { get; set; }
		int Width { get; set; }
		FormWindowState WindowState { get; set; }
	}
}
