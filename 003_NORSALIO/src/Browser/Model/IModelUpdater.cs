using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// Implements an abstract way of update given model.
    /// Realisations can use the default algorithm of update or special algorithm
    /// (like root folder model).
    /// </summary>
    public interface IModelUpdater: IModelUpdaterEvents
    {
        /// <summary>
        /// Returns nothing. Completion and errors come through the inherited events.
        /// </summary>
        void UpdateModel();

        void Stop();
    }
}
