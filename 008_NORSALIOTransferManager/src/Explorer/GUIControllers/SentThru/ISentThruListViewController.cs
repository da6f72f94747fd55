using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// ISentThruListViewController - controller of the listview control in the 
    /// Sent Thru folder.
    /// </summary>
    public interface ISentThruListViewController : IDisposable
    {
        /// <summary>
        /// When layout is false, the items are set without being laid out again.
        /// </summary>
        void SetupItems(List<ListViewItem> items, bool layout);

        IList<ListViewItem> GetItems();

        /// <summary>
        /// Spacing between items.
        /// </summary>
        int Padding { get; set; }

        bool LayoutEnabled { set; }
    }
}
