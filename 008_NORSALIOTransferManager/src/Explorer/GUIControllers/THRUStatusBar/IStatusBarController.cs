/*
 * Disposable controller attached to a Windows Forms status bar through Init.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar
{
	public interface IStatusBarController : IDisposable
	{
		void Init(StatusBar statusBar);
	}
}
