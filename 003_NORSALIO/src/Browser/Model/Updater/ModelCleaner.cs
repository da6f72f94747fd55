/*
 * Updater that, when run, cleans the model starting from its root entry.
 */
namespace NORSALIO.Browser.Model.Updater
{
	public class ModelCleaner : BaseModelUpdater
	{
		public ModelCleaner(IModelUpdate model) : base(model, model.Root.Key)
		{
		}

		protected override void DoUpdateModel()
		{
			Model.Clean(Model.Root);
		}
	}
}
