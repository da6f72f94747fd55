/*
 * Signals that the distribution system has stopped, as a serializable kind of
 * DistributionProcessingException.
 */
using System;
using System.Runtime.Serialization;

using NORSALIO.Common.Exceptions;

namespace NORSALIO.Distribution.Processing
{
    /// <summary>
    /// Исключение, свидетельствующее об остановке системы распределения
    /// </summary>
    [Serializable]
    public class DistributionSystemStoppedException : DistributionProcessingException
    {
        /// <summary>
        /// Passes an empty message to the base.
        /// </summary>
        public DistributionSystemStoppedException() : base("") { } 
        /// <summary>
        /// Serialization constructor, used when a serialized instance is rebuilt.
        /// </summary>
        public DistributionSystemStoppedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
