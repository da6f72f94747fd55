/*
 * Completion payload for an update run: the entry that was updated and whether the run ended with
 * errors or was interrupted. Both are fixed at construction.
 */
namespace NORSALIO.Browser.Model.Updater
{
	public class UpdateCompletedArgs
	{
		private IModelEntry entry;
		private bool completedWithErrors = false;

        public UpdateCompletedArgs(bool completedWithErrors, IModelEntry entry)
		{
			this.completedWithErrors = completedWithErrors;
			this.entry = entry;
		}

		public bool CompletedWithErrors
		{
			get
			{
				return completedWithErrors;
			}
		}

        public IModelEntry Entry
		{
			get
			{
				return entry;
			}
		}
	}
}
