/*
 * Supplies the list of log file paths.
 */
using System.Collections.Generic;

namespace NORSALIO.Common
{
    public interface ILoggingUtilsStrategy
    {
        IList<string> GetLogFilePaths();
    }
}
