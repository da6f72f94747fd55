/*
 * The base for exceptions built from server error codes. It carries the numeric code and keeps it
 * through serialization. DeclaredErrorType maps a code to an exception type by reflecting over the
 * public static fields of ServerErrorCode and reading the ExceptionTypeAttribute on the field
 * whose value matches; an unmatched code maps to UnknownServerException. The constructor asserts
 * that the code maps to the class being built, so each subclass must be paired with its declared
 * code.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

using NORSALIO.WS;
using NORSALIO.WS.Exceptions.ServerExceptions;


namespace NORSALIO.WS.Exceptions.ServerExceptions
{
[Serializable]
public class BaseServerException : Exception
{
    public const string DefaultServerErrorMessage =
        "Unknown server problem.\r\nPlease contact your administrator if this problem persists.";

    protected readonly int errorCode;

    protected BaseServerException(int errorCode)
        : this(
            DefaultServerErrorMessage,
            errorCode,
            null
          )
    {}

    protected BaseServerException(string message, int errorCode,
        System.Web.Services.Protocols.SoapException innerException)
        : base(message, innerException)
    {
        this.errorCode = errorCode;

        // Debug.Assert runs only in debug builds, so release builds do not catch a mismatched
        // code.
        System.Diagnostics.Debug.Assert(DeclaredErrorType(errorCode).Equals(GetType()));
    }

    public static Type DeclaredErrorType(int errorCode)
    {
        Type baseType = typeof(ServerErrorCode);
        FieldInfo[] fields = baseType.GetFields(BindingFlags.Static | BindingFlags.Public
                | BindingFlags.DeclaredOnly | BindingFlags.GetField);

        foreach (FieldInfo fieldToCheck in fields)
        {
            // Each field's value is unboxed to int, so a field holding any other type makes this
            // cast throw.
            int errorCd = (int)fieldToCheck.GetValue(null);
            if (errorCd == errorCode)
            {
                object[] attrs = fieldToCheck.GetCustomAttributes(false);
                // A matching field is expected to carry exactly one attribute, and that attribute
                // is cast to ExceptionTypeAttribute.
                System.Diagnostics.Debug.Assert(attrs.Length == 1);
                return ((ExceptionTypeAttribute)attrs[0]).Type;
            }
        }

        return typeof(UnknownServerException);
    }

    //---------serialization support-------------------------------------
    public BaseServerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        // Reads the value that GetObjectData stores under "errorCode", so the two key strings must
        // match.
        errorCode = info.GetInt32("errorCode");
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("errorCode", errorCode);
    }
};

}   // namespace NORSALIO.WS.Exceptions.ServerExceptions
