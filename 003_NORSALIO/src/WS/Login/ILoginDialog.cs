/*
 * Shows a login prompt for one server, with the previous error, and returns the outcome.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.WS.Login
{
    public interface ILoginDialog
    {
        LoginDialogResult ShowDialog( ILoginService service, IServerKey server, IConnectionParameters cp, System.Exception lastError );
    }
}
