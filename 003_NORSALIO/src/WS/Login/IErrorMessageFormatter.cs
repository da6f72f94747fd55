/*
 * Turns a login exception into message text, given server and proxy context.
 */
using System;

namespace NORSALIO.WS.Login
{
    public interface IErrorMessageFormatter
    {
        string FormatErrorMessage( System.Exception err, IConnectionParameters cp, bool isDefServer, bool isProxyConfigured );
    }
}
