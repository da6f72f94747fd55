/*
 * Exception types that signal rejected distribution input. Three carry no data;
 * RecipientsException and MessageBodyTooLongException record what was wrong so a caller can build
 * a message.
 */
using System;
using System.Collections;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Distribution
{
	#region RecipientsException
	public class RecipientsException : Exception
	{
        private IList tooLongEmails;
        private IList notResolvedRecipients;
        private bool toFieldEmpty;

        /// <summary>
        /// The lists are stored as passed, with no copy or null check, so either may be null.
        /// </summary>
        public RecipientsException(bool toFieldEmpty, IList tooLongEmails, IList notResolvedRecipients)
		{
            this.toFieldEmpty = toFieldEmpty;
			this.tooLongEmails = tooLongEmails;
			this.notResolvedRecipients = notResolvedRecipients;
		}
		
        public IList TooLongEmails { get { return tooLongEmails; } }
        public IList NotResolvedRecipients { get { return notResolvedRecipients; } }
        public bool ToFieldEmpty { get { return toFieldEmpty; } }
	}
	#endregion

	#region ExpirationDateEmptyException
	public class ExpirationDateEmptyException : Exception
	{
	}
	#endregion

	#region ExpirationDateInThePastException
	public class ExpirationDateInThePastException : Exception
	{
	}
	#endregion

	#region AttachmentsEmptyException
	public class AttachmentsEmptyException : Exception
	{
	}
	#endregion

    #region MessageBodyTooLongException
    public class MessageBodyTooLongException : Exception
    {
        /// <summary>
        /// Exposed as public readonly fields rather than properties: the measured body length and
        /// the limit it exceeded.
        /// </summary>
        public readonly int length;
        public readonly int limit;

        public MessageBodyTooLongException(int length, int limit)
        {
            this.length = length;
            this.limit = limit;
        }
    }
    #endregion
}
