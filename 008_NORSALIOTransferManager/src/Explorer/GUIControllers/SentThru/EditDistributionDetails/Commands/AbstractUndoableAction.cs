/*
 * Template for undoable list commands. ExecuteWithUndo runs DoWithResultList through ExecuteAction
 * and keeps the returned list. It then builds the inverse command from that list, returning null
 * when the list is null or empty, so callers record nothing.
 */
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
	public abstract class AbstractUndoableAction<T> : BaseAction, IUndoableAction
	{
		private List<T> resultList;

		#region IUndoableAction Members

		public IAction ExecuteWithUndo()
		{
			ExecuteAction();

			if (Is.NullOrEmptyList(resultList))
			{
				return null;
			}
			return UndoCommand(resultList);
		}

		#endregion

		protected override void ExecuteAction()
		{
			resultList = DoWithResultList();
		}

		protected abstract IAction UndoCommand(List<T> list);

		protected abstract List<T> DoWithResultList();
	}
}
