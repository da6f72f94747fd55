/*
 * Exception that carries only a message; the serialization constructor lets it be rebuilt when
 * deserialized.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NORSALIO.Common.Exceptions
{
    [Serializable]
    public class DistributionProcessingException : Exception
    {
        public DistributionProcessingException(string message) : base(message) { }
        /// <summary>
        /// Deserialization constructor for the Serializable pattern; the base Exception restores
        /// the message.
        /// </summary>
        public DistributionProcessingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
