/*
 * Declares the serializable exceptions raised by the server protocol layer. Only
 * UserNotLoggedInException carries state: a login-canceled flag that it writes into
 * SerializationInfo and reads back under the same key, so the flag survives serialization. The
 * other types are markers told apart by type alone, and UnconfirmedCertificateException is the
 * only one that requires a message.
 */
using System;
using System.Runtime.Serialization;

namespace NORSALIO.WS.Exceptions
{
	[Serializable]
    public class UserNotLoggedInException : Exception
	{
        public bool IsLoginCanceled { get { return isLoginCanceled; } }

        private static string MESSAGE = "User was logged out.";
        private bool isLoginCanceled;
        //default implementation, consider login on exit
        public UserNotLoggedInException() : base(MESSAGE)
        {
            // Without an inner cause the login is treated as canceled, so IsLoginCanceled is true
            // by default.
            isLoginCanceled = true;
        }

        public UserNotLoggedInException(Exception innerException, bool isLoginCanceled) : base(MESSAGE, innerException) 
        {
            this.isLoginCanceled = isLoginCanceled;
        }

        public UserNotLoggedInException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            // The key must match the one written in GetObjectData; a stream without it makes
            // GetBoolean throw SerializationException.
            isLoginCanceled = info.GetBoolean("isLoginCanceled");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Base fields are written first and then the flag, so a deserialized copy keeps both
            // the message and IsLoginCanceled.
            info.AddValue("isLoginCanceled", isLoginCanceled);
        }
	}

    [Serializable]
    public class ServerKeyNotRegisteredException : Exception
    {
        public ServerKeyNotRegisteredException() : base() {}
        public ServerKeyNotRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    [Serializable]
    public class InvalidTicketException : Exception
    {
        public InvalidTicketException() {}
        public InvalidTicketException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    [Serializable]
    public class InvalidThruProtocolException : Exception
    {
        public InvalidThruProtocolException() {}
        public InvalidThruProtocolException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    [Serializable]
    public class UnconfirmedCertificateException : Exception
    {
        public UnconfirmedCertificateException(string message) : base(message) {}
        public UnconfirmedCertificateException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
    
}
