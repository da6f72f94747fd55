/*
 * Extends the application starter with opening the explorer and transfer views.
 */
using NORSALIO.Platform;

namespace NORSALIO.TM
{
    public interface ITMStarter : IApplicationStarter
    {
        void ShowExplorer();
        void ShowTransfers();
    }
}
