/*
 * Returns an inspector's Word or HTML editor as a plain object that callers must cast.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
    public interface ISafeInspectorPropertyAccessor
    {
        object GetWordEditor(_Inspector inspector);

        object GetHTMLEditor(_Inspector inspector);
    }
}
