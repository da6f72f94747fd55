/*
 * Receives the outcome of a move, either completion or an error with its exception, each with the
 * destination folder and the selection.
 */
using System;
using NORSALIO.Browser;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IMoveResultReceiver
	{
		void MoveComplete(THRUFolder destFolder, Selection content);

		void MoveError(Exception exception, THRUFolder destFolder, Selection content);
	}
}
