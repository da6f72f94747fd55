/*
 * An exception that DistributionValidator throws with the text of the validation errors.
 */
using System;

namespace NORSALIO.Distribution
{
    public class DistributionValidationException : Exception
    {
        public DistributionValidationException(string message) : base(message)
        {
        }
    }
}
