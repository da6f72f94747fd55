using System;

namespace NORSALIO.Common
{
    /// <summary>
    /// Shows the current state of addin. The state is used 
    /// for synchronization with addin and 'done work' acquisition.
    /// </summary>    
    [Serializable]
    public enum AddinState
    {
        /// <summary>
        /// Values 0 to 3 follow declaration order, so reordering changes serialized values.
        /// </summary>
        STARTING,
        STARTED,
        FAILED_TO_START,
        NOT_LOADED,
        NotConfigured,
        Ready,
        Disposed
    }
}
