/*
 * List view adapter with a fixed interface Guid for COM interop that also exposes a WinForms
 * ListView.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Common;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    [Guid("FE530A85-20BA-4282-9C48-AED03702A4D9")]
    public interface IAXListViewHolder : IListViewAdapter
    {
        ListView ListView { get; }
    }
}
