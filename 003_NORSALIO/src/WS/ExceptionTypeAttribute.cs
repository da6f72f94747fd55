/*
 * An attribute that holds a Type. BaseServerException reads it from ServerErrorCode fields to map
 * error codes to exception types.
 */
using System;


namespace NORSALIO.WS
{

public class ExceptionTypeAttribute : Attribute
{
    private Type type;

    public ExceptionTypeAttribute(Type type)
    { this.type = type; }

    public Type Type
    { get { return type; } }
}

}   // namespace NORSALIO.WS
