/*
 * Checks the DISTRIBUTE permission on browser model entries by running a shared Has visitor over
 * them.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.WS;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser;

namespace NORSALIO.Outlook.Distribution.Utils
{
    public class Can
    {
        /// <summary>
        /// One visitor instance serves every call, so the answer read after Accept reflects the
        /// entry visited most recently.
        /// </summary>
        private static Has canDistribute = Has.Permission(NORSALIOPermissions.DISTRIBUTE);

        public static bool Distribute(IModelEntry entry)
        {
            entry.Accept(canDistribute);
            return canDistribute.Yes;
        }

        public static bool Distribute(IList<IModelEntry> entries)
        {
            // An empty list is not distributable. Otherwise every entry must pass, and the first
            // failure stops the check.
            if (entries.Count == 0)
                return false;

            foreach (IModelEntry entry in entries)
                if (!Distribute(entry))
                    return false;

            return true;
        }
    }
}
