using System;
using System.Runtime.Serialization;
using System.Web.Services.Protocols;

namespace NORSALIO.WS.Exceptions.ServerExceptions
{
/// <summary>
/// [Serializable] is not inherited, so each exception class needs it for the exception to be
/// serialized.
/// </summary>
[Serializable]
public class UnknownServerException : BaseServerException
{
    /// <summary>
    /// errorCode and the SoapException are handed to BaseServerException as they are.
    /// </summary>
    public UnknownServerException(string message, int errorCode, SoapException innerException)
        : base(message, errorCode, innerException)
    {}

    /// <summary>
    /// Deserialization constructor; without it the exception cannot be rebuilt from its serialized
    /// form.
    /// </summary>
    public UnknownServerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {}
};

[Serializable]
public class AccessDeniedServerException : BaseServerException
{
    public AccessDeniedServerException(string message, int errorCode, SoapException innerException)
        : base(message, errorCode, innerException)
    {}

    public AccessDeniedServerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {}
};

[Serializable]
public class ProtectedMessageNotSupportedServerException : BaseServerException
{
    public ProtectedMessageNotSupportedServerException(string message, int errorCode, SoapException innerException)
        : base(message, errorCode, innerException)
    {}

    public ProtectedMessageNotSupportedServerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {}
};

[Serializable]
public class DistributionNotExistsServerException : BaseServerException
{
    public DistributionNotExistsServerException(string message, int errorCode, SoapException innerException)
        : base(message, errorCode, innerException)
    {}

    public DistributionNotExistsServerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {}
};

}   // namespace NORSALIO.WS.Exceptions.ServerExceptions
