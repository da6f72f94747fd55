using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Redemption;

namespace NORSALIO.Outlook.Common
{
    public static class RedemptionUtils
    {
        /// <summary>
        /// Creates a Redemption COM object by ProgID; this throws when Redemption is not
        /// registered.
        /// </summary>
        public static object GetObject(string name)
        {
            var type = TypeFromProgID("Redemption." + name);
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// COM activation by ProgID. Where the runtime has none (Mono), the ProgID is looked up
        /// among the loaded assemblies' classes that declare it, as registration would have
        /// recorded them.
        /// </summary>
        private static Type TypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId);
            }
            catch (NotImplementedException)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (!assembly.IsDynamic)
                    foreach (Type type in assembly.GetTypes())
                    {
                        var id = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                        if (id != null && id.Value == progId)
                            return type;
                    }
                return null;
            }
        }
    }

}
