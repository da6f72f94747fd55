/*
 * Supplies an IMessageFilter for an inspector, with a readOnly flag chosen by the caller.
 */
using NORSALIO.Outlook.Main.Form.Filters;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IMessageFilterFactory
    {
        IMessageFilter GetFilter(_Inspector inspector, bool readOnly);
    }
}
