using NORSALIO.Browser.Model;
using NORSALIO.Browser.Utils;
using System.Collections.Generic;
using NORSALIO.WS;

namespace NORSALIO.Common.Utils
{
    /// <summary>
    /// This class check permission on items in model
    /// </summary>
    public class Can
    {
        /// <summary>
        /// entry rights for distribute
        /// </summary>
        private static Has canDistribute = Has.Permission(NORSALIOPermissions.DISTRIBUTE);

        /// <summary>
        /// check has entry distribute actino
        /// </summary>
        /// <param name="entry"></param>
        public static bool Distribute(IModelEntry entry)
        {
            // One static visitor serves every call. Its Yes is read straight after Accept has run
            // for this entry.
            entry.Accept(canDistribute);
            return canDistribute.Yes;
        }

        public static bool Distribute(IList<IModelEntry> entries)
        {
            // An empty list gives false, so "all entries allowed" is never true for nothing.
            if (entries.Count == 0)
                return false;

            foreach (IModelEntry entry in entries)
            {
                // Stops at the first entry without the right.
                if (!Distribute(entry))
                    return false;
            }

            return true;
        }
    }
}
