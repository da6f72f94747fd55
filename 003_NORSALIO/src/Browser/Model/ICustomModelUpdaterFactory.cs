
/*
 * Declares a factory that takes a model, a CustomFolder and a web service and builds the
 * navigator, loader and subfolder refresher that update that folder.
 */
using NORSALIO.WS;

using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.Custom;

namespace NORSALIO.Browser.Model
{
    public interface ICustomModelUpdaterFactory
    {
        IModelUpdater GetNavigator(IModelUpdate model, CustomFolder folder, IFTHWebService service);
        IModelUpdater GetLoader(IModelUpdate model, CustomFolder folder, IFTHWebService service);
        ISubFoldersRefresher<IModelUpdater> GetRefresher(IModelUpdate model, CustomFolder folder, IFTHWebService service);
    }
}
