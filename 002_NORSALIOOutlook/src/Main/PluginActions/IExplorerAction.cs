using NORSALIO.Common.GUI;

namespace NORSALIO.Outlook.Main.PluginActions
{
    /// <summary>
    /// THRU Explorer Plugin GUI action base
    /// </summary>
    public interface IExplorerAction : IAction
    {
        /// <summary>
        /// Binds the action to its explorer; call before the action runs.
        /// </summary>
        void Init(IExplorerProcessor explorer);
    }
}
