using System;
using System.Web.Services.Protocols;

namespace NORSALIO.WS.Exceptions
{
	/// <summary>
	/// Converts SoapException instance to more specific one, i.e. ServerError.
	/// This is a Decorator.
	/// </summary>
	public class SoapExceptionConverter : IWSExceptionConverter
	{
		private IWSExceptionConverter baseConverter;

		public SoapExceptionConverter() : this(null) {}

		public SoapExceptionConverter(IWSExceptionConverter baseConverter)
		{
			this.baseConverter = baseConverter;
		}

		public Exception Convert(Exception exception)
		{
			// The wrapped converter runs first, so its result is what gets checked for
			// SoapException here.
			if (this.baseConverter != null)
			{
				exception = this.baseConverter.Convert(exception);
			}
			// Non-SOAP exceptions pass through unchanged.
			if (exception is SoapException)
			{
				exception = ServerError.FromSoap((SoapException)exception);
			}
			return exception;
		}
	}
}
