/*
 * Application starter that can also show the explorer and transfers windows.
 */
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Main
{
    public interface ITMStarter: IApplicationStarter
    {
        void ShowExplorer();
        void ShowTransfers();
    }
}
