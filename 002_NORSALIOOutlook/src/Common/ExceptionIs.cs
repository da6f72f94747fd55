/*
 * Classifies exceptions by comparing the HRESULT carried by COM-related exceptions with fixed
 * codes; any other exception, including null, yields false.
 */
using System;
using System.Runtime.InteropServices;
using log4net;

namespace NORSALIO.Outlook.Common
{
    /// <summary>
    /// Has methods with informative names which map to real exception conditions/state
    /// </summary>
    public static class ExceptionIs
    {
        /// <summary>
        /// The unchecked cast stores the HRESULT as a negative int, because its unsigned value
        /// exceeds int.MaxValue.
        /// </summary>
        private static int E_ABORT = unchecked((int)0x80004004);

        public static bool Abort(Exception exception)
        {
            COMException comException = exception as COMException;

            if (comException != null)
            {
                return comException.ErrorCode == E_ABORT;
            }

            return false;
        }

        /// <summary>
        /// Accepts any ExternalException, so COMException and its other subclasses match, whereas
        /// Abort only checks COMException.
        /// </summary>
        public static bool Security_AccessDenied(Exception exception)
        {
            ExternalException externalException = exception as ExternalException;

            if (externalException != null)
            {
                return externalException.ErrorCode == unchecked((int)0x80090010);
            }

            return false;
        }

    }
}
