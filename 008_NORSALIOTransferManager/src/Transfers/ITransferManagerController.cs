/*
 * Transfer manager window controller, set up with the form and startup parameters, that reports
 * whether it is minimized to the tray.
 */
using System;

namespace NORSALIO.TransferManager.Transfers
{
	public interface ITransferManagerController : IDisposable, ITmWindow
	{
		void Init(TransferManagerForm form, TmStartupParams args);

		bool MinimizedToTray { get; }
	}
}
