/*
 * Inspector-bound filter with Attach and Detach, a HasSomethingToFilter check, Filter itself, and
 * a string Filtered result.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    public interface IMessageFilter
    {
        void Attach(_Inspector inspector);

        void Detach();

        void Filter();

        bool HasSomethingToFilter();

        string Filtered { get; }
    }
}
