/*
 * An exception type with no message or data beyond the base Exception.
 */
using System;

namespace NORSALIO.Config
{

    public class ReadException : Exception
    {
        public ReadException()
        {
        }
    }

} // namespace NORSALIO.Config
