/*
 * Represents a server-side failure as an exception that carries a ServerErrorCode. FromSoap turns
 * a SoapException into one, keeping the SOAP fault as the inner exception and choosing the message
 * from the code. The code is written to and read from serialization data under a fixed key. Each
 * helper property tests the code against one value.
 */
using System;
using System.Runtime.Serialization;
using System.Web.Services.Protocols;

namespace NORSALIO.WS
{
	[Serializable]
	public class ServerError : Exception
	{
		public const string DEFAULT_SERVER_ERROR_MESSAGE = "Unknown server problem.\nPlease contact your administrator if this problem persists.";

		private readonly ServerErrorCode errorCode;
		public ServerErrorCode ErrorCode { get { return errorCode; } }

		private ServerError(ServerErrorCode error, string message, SoapException innerException) : base(message, innerException)
		{
			this.errorCode = error;
		}

		public ServerError(ServerErrorCode error) : this(error, DEFAULT_SERVER_ERROR_MESSAGE, null) {}

		public static ServerError FromSoap(SoapException error)
		{
			// Any integral id casts to the enum, so an id without a named code still falls to the
			// default branch.
			ServerErrorCode errorCode = (ServerErrorCode)WSExceptions.ExtractExceptionId(error);
			string errorText;
			switch (errorCode)
            {
				case ServerErrorCode.PASSWORD_EXPIRED:
				case ServerErrorCode.USER_IS_LOCKED_OUT:
					// For these two codes the server's own text is shown, taken from the first
					// child node of the fault's Detail element.
					errorText = error.Detail.FirstChild.Value;
					break;
				default:
					errorText = DEFAULT_SERVER_ERROR_MESSAGE;
					break;
            }

			return new ServerError(errorCode, errorText, error);
		}

		#region Serialization

		public ServerError(SerializationInfo info, StreamingContext context)	: base(info, context)
		{
			// The key must match the one written in GetObjectData.
			this.errorCode = (ServerErrorCode)info.GetValue("errorCode", typeof(ServerErrorCode));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("errorCode", this.errorCode);
		}
		#endregion

		#region Helper Properties
		public bool AccessDenied { get { return this.errorCode == ServerErrorCode.ACCESS_DENIED; } }
		public bool AccesDeniedUserDisabled { get { return this.errorCode == ServerErrorCode.ACCESS_DENIED_USER_DISABLED; } }
		public bool FolderAlreadyExists { get { return this.errorCode == ServerErrorCode.FOLDER_ALREADY_EXISTS; } }
		public bool ProtectedMessageNotSupported { get { return this.errorCode == ServerErrorCode.PROTECTED_MESSAGE_NOT_SUPPORTED; } }
		public bool DistributionNotExist { get { return this.errorCode == ServerErrorCode.DISTRIBUTION_NOT_EXISTS; } }
		public bool FolderDoesNotExist { get { return this.errorCode == ServerErrorCode.FOLDER_DOES_NOT_EXISTS; } }
		#endregion
	}
}
