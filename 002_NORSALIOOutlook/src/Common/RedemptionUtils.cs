using System;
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
            var type = Type.GetTypeFromProgID("Redemption." + name);
            return Activator.CreateInstance(type);
        }
    }

}
