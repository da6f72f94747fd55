/*
 * An attribute that gives a property a PropertyKey. The shorter constructors build a key that is
 * not global, and the one-argument form also uses an empty subkey, so only the value name is
 * given.
 */
using System;

namespace NORSALIO.Config
{

[AttributeUsage(AttributeTargets.Property)]
public sealed class PropertyKeyAttribute : Attribute
{
    private PropertyKey propertiesKey;

    public PropertyKeyAttribute(string subkey, string valueName, bool isGlobal)
    {
        propertiesKey = new PropertyKey(subkey, valueName, isGlobal);
    }

    public PropertyKeyAttribute(string subkey, string valueName)
    {
        propertiesKey = new PropertyKey(subkey, valueName, false);
    }

    public PropertyKeyAttribute(string valueName)
    {
        propertiesKey = new PropertyKey("", valueName, false);
    }

    public PropertyKey PropertyKey
    {
        get { return propertiesKey; }
    }
}

}   // namespace NORSALIO.Config
