/*
 * Exception that carries a RenameFailReason, readable through FailureReason. The three
 * constructors differ only in whether a message and an inner exception are passed to the base
 * class.
 */
using System;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    public class InvalidNameException : Exception
    {
        private RenameFailReason reason;

        public InvalidNameException(RenameFailReason reason)
        {
            this.reason = reason;
        }

        public InvalidNameException(string message, RenameFailReason reason) : base(message)
        {
            this.reason = reason;
        }

        public InvalidNameException(string message, RenameFailReason reason, Exception innerException) : base(message, innerException)
        {
            this.reason = reason;
        }

        public RenameFailReason FailureReason
        {
            get { return reason; }
        }
    }
}
