/*
 * Holds the precondition checks shared by the storers. They use Debug.Assert, so they run only in
 * debug builds and do nothing in release builds.
 */
using System.Diagnostics;

namespace NORSALIO.Config
{
    /// <summary>
    /// Assertions for basic property storers
    /// </summary>
    class StorersAssert
    {
        internal static void AssertSaveParams(object propertyValue, string registryKey, PropertyKey propertyKey)
        {
            // Save needs a non-null value, path, key and value name; the subkey may be null.
            Debug.Assert(propertyValue != null && registryKey != null && propertyKey != null &&
                propertyKey.valueName != null);
        }

        internal static void AssertLoadParams(string registryKey, PropertyKey propertyKey)
        {
            Debug.Assert(registryKey != null && propertyKey != null && propertyKey.valueName != null);
        }

    }

}
