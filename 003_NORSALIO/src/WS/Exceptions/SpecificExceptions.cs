/*
 * Defines three serializable exception types with no extra state: one wraps a Ticket Server
 * failure with a fixed message and the original error as inner exception, and two are marker
 * exceptions for a missing SMTP recipient and a badly formed e-mail address.
 */
using System;
using System.Runtime.Serialization;

namespace NORSALIO.WS.Exceptions
{
	[Serializable]
	public class TicketServerException : Exception
	{
		public TicketServerException(Exception innerException) : base("Error retrieving ticket from the Ticket Server", innerException) { }

		public TicketServerException(SerializationInfo info, StreamingContext context)	: base(info, context) { }
	}

	[Serializable]
	public class SmtpRecipientNotFoundException : Exception
	{
		public SmtpRecipientNotFoundException() : base() { }

		public SmtpRecipientNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class InvalidEmailFormatException : Exception
	{
		public InvalidEmailFormatException() : base() { }

		public InvalidEmailFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
