/*
 * Lays out a list view adapter using row height, row count and item spacing; DoLayout returns an
 * int, and DoLayoutAndShiftControls also takes the form's MSForms Controls.
 */
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Common;
using MSForms;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public interface ILVLayoutManager
    {
        void DoLayoutAndShiftControls(IListViewAdapter lv, Controls formControls);
        int DoLayout(IListViewAdapter lv);
        int RowHeight { get; set; }
        int RowsCount { get; set; }
        int ItemsSpacing { get; set; }
    }
}
