/*
 * Serializable exception with no message or data of its own; only its type tells callers what
 * happened.
 */
using System;
using System.Runtime.Serialization;

namespace NORSALIO.Common.Exceptions
{
    [Serializable]
    public class InvokeUnavailableException : Exception
    {
        public InvokeUnavailableException() : base() { }
        /// <summary>
        /// Deserialization constructor; the base Exception restores the state.
        /// </summary>
        public InvokeUnavailableException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
