/*
 * Reads an inspector's Word or HTML editor through one shared Redemption SafeInspector, attaching
 * the inspector only for the read. Both Redemption objects are created with the instance, so
 * construction throws if Redemption cannot be activated. Dispose releases both objects.
 */
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Common
{
    public class RedemptionInspectorPropertyAccessor : ISafeInspectorPropertyAccessor, System.IDisposable
    {
        private Redemption.MAPIUtils utils = (Redemption.MAPIUtils)RedemptionUtils.GetObject("ThruMAPIUtils");
        private Redemption.SafeInspector safeInspector = (Redemption.SafeInspector)RedemptionUtils.GetObject("ThruSafeInspector");
        
        public object GetWordEditor(_Inspector inspector)
        {
            safeInspector.Item = inspector;
            var val = safeInspector.WordEditor;
            // Detaching keeps the shared SafeInspector from holding on to the inspector between
            // calls.
            safeInspector.Item = null;
            return val;
        }

        public object GetHTMLEditor(_Inspector inspector)
        {
            safeInspector.Item = inspector;
            var val = safeInspector.HTMLEditor;
            safeInspector.Item = null;
            return val;
        }

        public void Dispose()
        {
            Com.Object(safeInspector).Dispose();
            safeInspector = null;
            utils.Cleanup();
            Com.Object(utils).Dispose();
            utils = null;
        }
    }
}
