/*
 * Extends the application starter with starting the add-in and checking whether it is installed.
 */
using NORSALIO.Common;
using NORSALIO.Platform;

namespace NORSALIO.TransferManager.Explorer.Utils
{
    public interface IAddinStarter : IApplicationStarter
    {
        IAddin StartAddin();

        bool IsAddinInstalled();
    }
}
