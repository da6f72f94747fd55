using System;

namespace NORSALIO.Common.Exceptions
{
    /// <summary>
    /// Thrown to remote callers when the add-in is not (or no longer) loaded.
    /// </summary>
    [Serializable]
    public class AddinNotLoadedException : Exception
    {
    }
}
