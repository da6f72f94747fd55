/*
 * Shows the server-side transaction log for one model entry. Show disposes any earlier dialog,
 * sets the parent's AppStarting cursor and asks TransactionLogLoader to fetch the log
 * asynchronously. When LogLoaded fires, a new dialog is built with columns and a sorter, filled
 * with one row per record and shown. When LoadingError fires, the parent shows an error and no
 * dialog is built. Sorting compares the log records stored in each row's Tag, not the displayed
 * text.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.GUI.ExtListView;

using NORSALIO.WS;
using Item = NORSALIO.Common.GUI.ExtListView.IconedListViewItem;
using Log = NORSALIO.WS.NORSALIOFileSystemLogItemData;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Utils;
using System;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	/// <summary>
	/// Holds at most one dialog at a time; CreateDialog creates the dialog and viewSorter together,
	/// and DisposeDialog disposes them together.
	/// </summary>
	public class TransactionLogDialogController : IDisposable
	{
		private PropertiesDialog parent;
		private TransactionLogDialog dialog;

		private TransactionLogLoader loader;
		private IModelEntry content;
		private ListViewSorter viewSorter;

		#region Public methods

		public TransactionLogDialogController(PropertiesDialog parent, IModelEntry content, IFTHWebService service, IAsyncExec exec)
		{
			this.parent = parent;
			this.content = content;
			// The loader and its event subscriptions last as long as the controller, so Show can
			// be called again without creating a new loader.
			this.loader = new TransactionLogLoader(service, exec, content);
			this.loader.LogLoaded += OnLogLoaded;
			this.loader.LoadingError += OnLogLoadingError;
		}

		private void CreateDialog()
		{
			dialog = new TransactionLogDialog();
			dialog.Text = content.Name + " - Transaction Log";
			dialog.Load += OnLoadDialog;
			InitListView(dialog.ListView);
		}

		private void DisposeDialog()
		{
			// Does nothing when no dialog exists or the dialog is already disposed, so Show and
			// Dispose may both call this.
			if (dialog != null && ! dialog.IsDisposed)
			{
				dialog.Load -= OnLoadDialog;
				dialog.Dispose();
				dialog = null;
				this.viewSorter.Dispose();
			}
		}

		private void InitListView(NORSALIO.Common.GUI.ExtListView.ExtListView view)
		{
			this.viewSorter = new ListViewSorter(view, 0, 1);
			
			ExtColumnHeader headerName		= new ExtColumnHeader(); // this is a dummy header!
			// A zero, locked width keeps the first column hidden; FillLogData adds its values as
			// sub-items, so they start at column 1.
			headerName.Width				= 0;
			headerName.LockSize				= true;
			ExtColumnHeader headerUser		= CreateHeader("User"		, 140);
			ExtColumnHeader headerOper		= CreateHeader("Operation"	, 140);
			ExtColumnHeader headerLogTime	= CreateHeader("Date/Time"	, 185);
			ExtColumnHeader headerIPAddress	= CreateHeader("IP Address"	, 140);

			view.Columns.Clear();
			view.AddColumns(CollectionUtils.New.List(new ExtColumnHeader[] { headerName, headerUser, headerOper, headerLogTime, headerIPAddress }));
			// Each comparer is registered under its header's Index, which only reflects the
			// column's position after AddColumns has put the header into the view.
			viewSorter.RegisterComparer(headerUser.Index, new LogUserComparer());
			viewSorter.RegisterComparer(headerOper.Index, new LogOperationComparer());
			viewSorter.RegisterComparer(headerLogTime.Index, new LogDateTimeComparer());
			viewSorter.RegisterComparer(headerIPAddress.Index, new LogAddressComparer());

			// The rows first appear sorted with the newest entry first.
			viewSorter.SetSortingColumn(headerLogTime.Index, SortOrder.Descending);
			view.AutosizeColumns = true;	// this must go LAST (after columns are added)!
		}

		/// <summary>
		/// Runs once the form loads and its handle exists, so sort icons and column widths are
		/// applied to a real control.
		/// </summary>
		private void OnLoadDialog(object sender, EventArgs e)
		{
			viewSorter.UpdateColumnIcons();
			dialog.ListView.AdjustColumns();
		}

		private static ExtColumnHeader CreateHeader(string text, int width)
		{
			return new ExtColumnHeader {
				Text = text, Width = width, 
				TextAlign = System.Windows.Forms.HorizontalAlignment.Left, 
				ToolTipText = "Sort By: " + text };
		}

		private void FillLogData(Log[] logs)
		{
			// The rows are rebuilt from scratch; grid lines appear only when there is at least one
			// record, so an empty log shows a blank list.
			this.dialog.ListView.ClearItems();
			this.dialog.ListView.GridLines = (logs.Length > 0);

			List<Item> items = new List<Item>();
			foreach (Log log in logs)
			{
				Item item = new Item(this.dialog.ListView);
				// The comparers read the record from Tag, so every row must carry its Log here.
				item.Tag = log;
				item.SubItems.Add(GetUserInfo(log));
				item.SubItems.Add(log.OperationDescription);
                // DateLogged is converted to local time and formatted in the current culture,
                // while sorting still uses the raw DateLogged value.
                item.SubItems.Add(log.DateLogged.ToLocalTime().ToString());
				item.SubItems.Add(log.IPAddress);
				
				items.Add(item);
			}
			this.dialog.ListView.AddItems(items);
		}

		private static string GetUserInfo(Log log)
		{
			// With no UserInfo, the User column shows the email address instead.
			if (log.UserInfo != null) return log.UserInfo.FullName;
			return log.EmailAddress;
		}

		public void Show()
		{
			DisposeDialog();
			parent.Cursor = Cursors.AppStarting;
			// The dialog is created only later, in OnLogLoaded, after the load succeeds.
			loader.Load();
		}

		#endregion

		#region Event handlers

		private void OnLogLoaded(Log[] log)
		{
			CreateDialog();
			FillLogData(log);

			// The parent window is restored before the new dialog is shown.
			parent.RestoreWindow();
			dialog.Show();
		}

		private void OnLogLoadingError(Exception e)
		{
			string message = "Error loading the transaction log for " + content.Name + " from the server.";
			parent.ShowError(message, e);
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			DisposeDialog();
			loader.LogLoaded			-= OnLogLoaded;
			loader.LoadingError		-= OnLogLoadingError;
		}

		#endregion
	}

	/// <summary>
	/// Casts both items' Tag to Log, so it must only sort rows built by FillLogData.
	/// </summary>
	internal abstract class LogItemsComparerBase : ExtListViewItemComparerBase
	{
		protected abstract int CompareLogRecords(Log x, Log y);

		protected override int CompareItems(Item x, Item y)
		{
			return CompareLogRecords((Log) x.Tag, (Log) y.Tag);
		}
	}

	internal class LogUserComparer : LogItemsComparerBase
	{
		protected override int CompareLogRecords(Log x, Log y)
		{
			return string.Compare(SortKey(x), SortKey(y));
		}

		private static string SortKey(Log log)
		{
			// Sorts by SortableName while the column displays FullName, so the order can differ
			// from the visible text; it falls back to the email address, as GetUserInfo does.
			return log.UserInfo != null ? log.UserInfo.SortableName : log.EmailAddress;
		}
	}

	internal class LogOperationComparer : LogItemsComparerBase
	{
		protected override int CompareLogRecords(Log x, Log y)
		{
			return x.OperationDescription.CompareTo(y.OperationDescription);
		}
	}

	internal class LogDateTimeComparer : LogItemsComparerBase
	{
		protected override int CompareLogRecords(Log x, Log y)
		{
			return x.DateLogged.CompareTo(y.DateLogged);
		}
	}
	
	internal class LogAddressComparer : LogItemsComparerBase
	{
		protected override int CompareLogRecords(Log x, Log y)
		{
			return x.IPAddress.CompareTo(y.IPAddress);
		}
	}
}
