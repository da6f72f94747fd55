/*
 * Notifications from a model update: before and after it, on the first loaded data, before a
 * folder change, and on error.
 */
using System;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model
{
    public interface IModelUpdaterEvents
    {
        event Action<IModelEntry> BeforeModelUpdate;
        event Action<UpdateCompletedArgs> AfterModelUpdate;
        event NoArgsAction FirstDataLoaded;
        event Action<IFolder> BeforeFolderChange;
        event Action<BrowsingErrorArgs> ErrorUpdating;
    }
}
