/*
 * Queues parameterless tasks with AddTask, then runs them with ExecuteTasks.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main
{
	public interface IFormPublisherProgressDialog
	{
		void AddTask(NoArgsAction task);
		void ExecuteTasks();
	}
}
