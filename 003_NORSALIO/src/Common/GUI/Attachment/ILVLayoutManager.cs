/*
 * Lays out the items of an IListViewAdapter and returns an int, with a settable RowsCount beside
 * it.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.GUI.Attachment
{
    public interface ILVLayoutManager
    {
        int Layout(IListViewAdapter lv);

        int RowsCount { get; set; }
    }
}
