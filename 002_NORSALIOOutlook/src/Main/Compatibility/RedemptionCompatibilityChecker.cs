/*
 * Tests whether Redemption can be used by constructing accessors that create Redemption COM
 * objects on construction. If activation fails there, the exception is turned into a
 * CompatibilityException.
 */
using NORSALIO.Outlook.Common;
using System;
using NORSALIO.Common.Exceptions;
using NORSALIO.Outlook.MyDistrib.Folder;

namespace NORSALIO.Outlook.Main.Compatibility
{
    public class RedemptionCompatibilityChecker : ICompatibilityChecker
    {
        public void CheckCompatibility()
        {
            try
            {
                new RdoObjectsAccessor();
                new RedemptionInspectorPropertyAccessor();
                new RedemptionMailItemPropertyAccessor();
            }
            catch (Exception)
            {
                throw new CompatibilityException();
            }
        }
    }
}
