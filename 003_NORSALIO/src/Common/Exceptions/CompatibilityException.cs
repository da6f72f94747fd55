using System;

namespace NORSALIO.Common.Exceptions
{
    /// <summary>
    /// Thrown by the add-in's compatibility check when a component it needs on the machine (the
    /// Redemption library) cannot be created.
    /// </summary>
    [Serializable]
    public class CompatibilityException : Exception
    {
        public CompatibilityException()
            : base("The Redemption library the add-in needs is not installed or not registered on this machine.")
        {
        }
    }
}
