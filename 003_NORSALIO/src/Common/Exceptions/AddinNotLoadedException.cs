using System;
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Utils;

namespace NORSALIO.Common.Exceptions
{
    /// <summary>
    /// Thrown to remote callers when the add-in is not (or no longer) loaded.
    /// </summary>
    [Serializable]
    public class AddinNotLoadedException : Exception
    {
        /// <summary>
        /// The message shown when the selected entries cannot be sent because the mail add-in is
        /// not there.
        /// </summary>
        public string FormatSendTHRUMessage(IList<IModelEntry> entries)
        {
            return FileFolderMessage.Format(
                "The selected {0} cannot be sent: the THRU add-in of the mail program is not loaded.", entries);
        }
    }
}
