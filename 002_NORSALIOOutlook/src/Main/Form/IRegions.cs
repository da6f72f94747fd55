/*
 * Supplies the message and protected-message regions as raw byte arrays.
 */
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IRegions
    {
        byte[] GetMessageRegion();

        byte[] GetProtectedMessageRegion();
    }
}
