/*
 * Keeps a small-icon ListView laid out in fixed-height rows and resizes its container panel to
 * fit. SetupItems replaces items only when they differ, hides the list and starts a one-shot
 * timer; the timer's tick lays out the items and shows the list again. Layout events also queue a
 * layout through the invoker, and Dispose stops further layouts.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Main.Form.Attachment;
using System.ComponentModel;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;

#endregion

namespace NORSALIO.Outlook.MyDistrib.PreviewPane {
  public class PreviewPaneListViewController :
    IPreviewPaneListViewController,
    IDisposable {
    private ListView list;
    private DotNetListViewAdapter listViewAdapter;
    private OneShotTimer timer = new OneShotTimer(1);
    private LVLayoutManager layoutManager;
    private Panel container;
    private ISynchronizeInvoke invoker;
    private const int ROW_HEIGHT = 25;
    private bool disposed = false;

    public PreviewPaneListViewController(ListView list,
      int rowsCount,
      Panel container,
      ISynchronizeInvoke invoker) {

      this.list = list;
      this.container = container;
      this.invoker = invoker;

      // With AutoArrange off, item positions are left to LVLayoutManager.
      list.AutoArrange = false;
      list.View = View.SmallIcon;
      this.listViewAdapter = new DotNetListViewAdapter(list);
      this.layoutManager = new LVLayoutManager(ROW_HEIGHT);

      layoutManager.RowsCount = rowsCount;
      layoutManager.ItemsSpacing = 14;

      timer.Tick += new NoArgsAction(this.LayoutOnTimer);
      list.Layout += this.LayoutListView;
    }

    void LayoutOnTimer() {
      LayoutItems();
      list.Visible = true;
    }

    void LayoutListView(Object sender, LayoutEventArgs e) {
      NORSALIO.Common.Utils.Call.Using(invoker).Async(LayoutItems);
    }

    /// <summary>
    /// The disposed check covers queued calls and timer ticks that arrive after Dispose. The
    /// container is kept 15 pixels taller than the list.
    /// </summary>
    void LayoutItems() {
      if (!disposed) {
        layoutManager.DoLayout(this.listViewAdapter);
        container.Height = list.Height + 15;
      }
    }

    public void SetupItems(List<ListViewItem> items) {
      // An unchanged list is left alone, so repeated updates with the same items neither hide the
      // list nor restart the timer.
      if (!ItemsModified(items))
        return;

      this.list.Visible = false;
      list.Items.Clear();

      // With no new items the ListView stays hidden, since only the timer tick makes it visible
      // again.
      if (CollectionUtils.Is.NullOrEmpty(items))
        return;

      list.Items.AddRange(items.ToArray());
      timer.Start();
    }

    /// <summary>
    /// Items count as equal when the counts match and Text and ImageIndex match at every position.
    /// Tag and ToolTipText are not compared.
    /// </summary>
    private bool ItemsModified(List<ListViewItem> items) {
      if (items.Count != list.Items.Count)
        return true;

      for (int i = 0; i < items.Count; i++) {
        ListViewItem oldItem = list.Items[i];
        if (!ItemsEqual(oldItem, items[i]))
          return true;
      }

      return false;
    }

    private static bool ItemsEqual(ListViewItem item1, ListViewItem item2) {
      return item1.Text == item2.Text && item1.ImageIndex == item2.ImageIndex;
    }

    #region IDisposable Members

    public void Dispose() {
      this.disposed = true;
      list.Layout -= this.LayoutListView;
      timer.Dispose();
    }

    #endregion
  }
}
