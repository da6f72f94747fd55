/*
 * Exception for native errors that keeps the numeric error code next to the message and inner
 * exception, exposed through ErrorCode.
 */
using System;
using System.ComponentModel;

namespace NORSALIO.Common.Exceptions
{
    public class NativeException : ApplicationException
    {
        private int errorCode;

        /// <summary>
        /// Takes the message and NativeErrorCode from the Win32Exception and keeps that exception
        /// as the inner one.
        /// </summary>
        public NativeException(System.ComponentModel.Win32Exception reason) :
            this(reason.Message, reason.NativeErrorCode, reason) { }

        public NativeException(string message, int errorCode, Exception innerException) : base(message, innerException)
        {
            this.errorCode = errorCode;
        }

        public int ErrorCode { get { return this.errorCode; } }
    }
}
