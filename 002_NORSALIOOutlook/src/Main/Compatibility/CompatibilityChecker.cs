/*
 * Runs a list of compatibility checks in order; the list holds only the Redemption check. The
 * first check that throws stops the rest, and its exception reaches the caller.
 */
using System.Collections.Generic;
using NORSALIO.Outlook.Common;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Outlook.Main.Compatibility
{
    public class CompatibilityChecker : ICompatibilityChecker
    {
        private List<ICompatibilityChecker> checkers = new List<ICompatibilityChecker>();

        public CompatibilityChecker()
        {
            checkers.Add(new RedemptionCompatibilityChecker());
        }

        public void CheckCompatibility()
        {
            checkers.ForEach(checker => checker.CheckCompatibility());
        }
    }
}
