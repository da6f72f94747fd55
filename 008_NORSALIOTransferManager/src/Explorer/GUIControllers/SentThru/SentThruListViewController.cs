/*
 * Keeps a small-icon list view of items and resizes its container panel to fit. Layout events from
 * the list start a one-shot timer. Its Tick runs the layout manager with the configured row count,
 * then sets the container height to the list height plus Padding. SetupItems replaces the items
 * only when they differ and can schedule the same timed layout. LayoutEnabled gates both paths,
 * and Dispose stops further layout work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Attachment;
using NORSALIO.Common.Utils;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
  public class SentThruListViewController : ISentThruListViewController, IDisposable
  {
    private readonly Panel container;

    private readonly ListView list;

    private readonly DotNetListViewAdapter listViewAdapter;

    private readonly LVLayoutManager layoutManager;

    private readonly OneShotTimer timer = new OneShotTimer(1);

    private readonly ISynchronizeInvoke invoker;

    private int padding;

    private bool disposed = false;

    private bool layoutEnabled = true;

    public SentThruListViewController(ListView list, int rowsCount, Panel container, ISynchronizeInvoke invoker)
    {
      this.list = list;
      this.container = container;
      this.invoker = invoker;

      list.AutoArrange = false;
      list.View = View.SmallIcon;

      listViewAdapter = new DotNetListViewAdapter(list);

      layoutManager = new LVLayoutManager();
      layoutManager.RowsCount = rowsCount;
      layoutManager.ItemsSpacing = 4;

      timer.Tick += LayoutItems;

      list.Layout += LayoutListView;
    }

    private void LayoutListView(object sender, LayoutEventArgs e)
    {
      if (layoutEnabled)
        timer.Start();
    }

    private void LayoutItems()
    {
      // The timer can fire after Dispose or after the list is gone, so both are checked before the
      // controls are touched.
      if (!disposed && !list.IsDisposed)
      {
        if (layoutEnabled)
        {
          layoutManager.Layout(listViewAdapter);
          // For example, a list 40 pixels high with Padding 8 gives a container 48 pixels high.
          container.Height = list.Height + padding;
        }
      }
    }

    public void SetupItems(List<ListViewItem> items, bool layout)
    {
      if (!ItemsModified(items))
        return;

      try
      {
        list.SuspendLayout();
        list.Items.Clear();
        if (!CollectionUtils.Is.NullOrEmpty(items))
        {
          list.Items.AddRange(items.ToArray());
        }
      }
      finally
      {
        list.ResumeLayout(true);
      }

      if (layout)
        timer.Start();
    }

    public IList<ListViewItem> GetItems()
    {
      var result = new List<ListViewItem>(list.Items.Count);
      foreach (ListViewItem viewItem in list.Items)
      {
        result.Add(viewItem);
      }
      return result;
    }

    public int Padding
    {
      get { return padding; }
      set { padding = value; }
    }

    public bool LayoutEnabled
    {
      set
      {
        layoutEnabled = value;
        // PerformLayout raises the list's Layout event, so enabling layout schedules a timed pass
        // at once.
        list.PerformLayout();
      }
    }

    private bool ItemsModified(IList<ListViewItem> items)
    {
      if (items.Count != list.Items.Count)
        return true;

      for (int i = 0; i < items.Count; i++)
      {
        ListViewItem viewItem = list.Items[i];
        // Items are compared by position, so the same items in a different order count as
        // modified.
        if (!ItemsEqual(viewItem, items[i]))
          return true;
      }

      return false;
    }

    private static bool ItemsEqual(ListViewItem item1, ListViewItem item2)
    {
      // Only text and image index are compared; differences in tag or tooltip are ignored.
      return item1.Text == item2.Text && item1.ImageIndex == item2.ImageIndex;
    }

    public void Dispose()
    {
      disposed = true;
      list.Layout -= LayoutListView;
      timer.Dispose();
    }
  }
}
