/*
 * Supplies ILoginDialog instances through a single factory method.
 */
namespace NORSALIO.WS.Login
{
    public interface ILoginDialogFactory
    {
        ILoginDialog CreateDialog();
    }
}
