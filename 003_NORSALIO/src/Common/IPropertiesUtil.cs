/*
 * Reflection helper that copies properties from source to dest and returns a dictionary keyed by
 * string. It also lists a type's public PropertyInfo entries.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common
{
    public interface IPropertiesUtil
    {
        Dictionary<string, Pair<object, object>> CopyProperties(object source, object dest);
        PropertyInfo[] GetPublicProperties(Type destType);
    }
}
