/*
 * Owns the transfer manager's tray icon, its context menu, its blinking image and the status
 * balloon shown on a single click. Once a second a timer asks iconStatusProvider for the quick
 * status and hands the matching off/on icon pair to the blinker. A single click starts a short
 * timer that shows a balloon built from statusProvider. A double click cancels that timer and,
 * like the menu items, is bound to the actions supplied through BindControlsToActions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using System.Reflection;
using log4net;

namespace NORSALIO.TransferManager.Transfers
{
	public class TransferManagerStatusNotifier : IDisposable
	{
		private const string TOOLTIP = "THRU Transfer Manager\nClick to see THRU transfers status.";

		private NotifyIcon icon = new NotifyIcon();
		private IconBlinker blinker;
		/// <summary>
		/// Maps each of the eight status combinations registered in SetupIcons to its icon pair,
		/// keyed false for the resting icon and true for the blink icon.
		/// </summary>
		private Dictionary<TmQuickStatus,
			Dictionary<bool, System.Drawing.Icon>> icons = new Dictionary<TmQuickStatus, Dictionary<bool, System.Drawing.Icon>>();
		private Dictionary<TmTrayIconAction, MenuItem> menuItems = new Dictionary<TmTrayIconAction, MenuItem>();
		/// <summary>
		/// Icons are read by name from a resource set embedded in this assembly.
		/// </summary>
		private ResourceManager rm = new ResourceManager("resources.NotifyIcons", typeof(TransferManagerStatusNotifier).Assembly);
		private Generator<TmFullStatusInfo> statusProvider;
		private Generator<TmQuickStatus> iconStatusProvider;
		private IAction showStatusAction;
		private Timer clickTimer;
		private Timer statusUpdateTimer;

		private bool minimizedToTray = false;
		public bool MinimizedToTray
		{
			get
			{
				return minimizedToTray;
			}
			set
			{
				// The label says what the item will do: Open while the window is in the tray, Hide
				// while it is shown.
				if (value)
					menuItems[TmTrayIconAction.SHOW_HIDE].Text = "&Open";
				else
					menuItems[TmTrayIconAction.SHOW_HIDE].Text = "&Hide";
                minimizedToTray = value;
			}
		}

		/// <summary>
		/// Set when the context menu opens, so the click that belongs to that menu is not taken as
		/// a request for the status balloon.
		/// </summary>
		private bool menuPopped = false;

		public TransferManagerStatusNotifier(Generator<TmQuickStatus> iconStatusProvider, Generator<TmFullStatusInfo> statusProvider)
		{
			icon.ContextMenu = new ContextMenu();
			icon.Text = TOOLTIP;
			icon.Click += new EventHandler(IconClick);
			icon.DoubleClick += new EventHandler(StopClickTimer);
			icon.ContextMenu.Popup += delegate(Object e, EventArgs f) { menuPopped = true; };
			// CreateMenuItems must run before FillContextMenu, which looks items up by key. The
			// blinker must exist before SetupIcons, which shows the resting icon through it.
			CreateMenuItems();
			FillContextMenu(icon.ContextMenu);
			blinker = new IconBlinker(icon);
			this.statusProvider = statusProvider;
			this.iconStatusProvider = iconStatusProvider;

			showStatusAction = new SimpleAction(new NoArgsAction(ShowTransferStatus));
			SetupIcons();
			clickTimer = new Timer();
			// This 250 ms delay leaves room for a double click: only a click not followed by
			// DoubleClick within it reaches ShowTransferStatus.
			clickTimer.Interval = 250;
			clickTimer.Tick += new EventHandler(ClickTimerTick);
			icon.Visible = true;
            // Starts on the idle pair, whose two icons are identical, so nothing visibly blinks
            // until a status update selects another pair.
            blinker.SetIcons(icons[new TmQuickStatus(OverallTransferStatus.NO_TRANSFER, false)]);
            blinker.Start();
			statusUpdateTimer = new Timer();
			statusUpdateTimer.Interval = 1000;
			statusUpdateTimer.Tick += new EventHandler(DoUpdateStatus);
			statusUpdateTimer.Start();
		}

		void DoUpdateStatus(object sender, EventArgs e)
		{
			// The provider must return one of the registered combinations; the dictionary lookup
			// has no fallback and throws for any other key.
			TmQuickStatus status = iconStatusProvider();
			blinker.SetIcons(icons[status]);
		}

		private void StopClickTimer(object sender, EventArgs e)
		{
			clickTimer.Stop();
		}

		private void ClickTimerTick(object sender, EventArgs e)
		{
			clickTimer.Stop();
			showStatusAction.Execute();
		}

		private void IconClick(object sender, EventArgs e)
		{
			// The click that came with the menu only clears the flag; the next click starts the
			// timer again.
			if (menuPopped)
			{
				menuPopped = false;
			}
			else
				clickTimer.Start();
		}

		private void SetupIcons()
		{
			System.Drawing.Icon ic_nh = GetIcon("no_highlight");
            System.Drawing.Icon ic_nh_e = GetIcon("no_highlight_envelope");
			System.Drawing.Icon ic_d = GetIcon("download");
            System.Drawing.Icon ic_d_b = GetIcon("download_blink");
			System.Drawing.Icon ic_u = GetIcon("upload");
            System.Drawing.Icon ic_u_b = GetIcon("upload_blink");
            System.Drawing.Icon ic_d_e = GetIcon("download_envelope");
            System.Drawing.Icon ic_d_b_e = GetIcon("download_blink_envelope");
            System.Drawing.Icon ic_u_e = GetIcon("upload_envelope");
            System.Drawing.Icon ic_u_b_e = GetIcon("upload_blink_envelope");
            System.Drawing.Icon ic_du = GetIcon("download_upload");
            System.Drawing.Icon ic_du_b = GetIcon("download_upload_blink");
            System.Drawing.Icon ic_du_e = GetIcon("download_upload_envelope");
            System.Drawing.Icon ic_du_b_e = GetIcon("download_upload_blink_envelope");
            // Shows the resting icon at once, before any pair is handed to the blinker.
            blinker.DisplayIcon(ic_nh);
            // With no transfer running, the same icon serves both states, so the idle icon does
            // not blink; every other state pairs a still icon with its blink variant.
            SetupIcon(new TmQuickStatus(OverallTransferStatus.NO_TRANSFER, false), ic_nh, ic_nh);
            SetupIcon(new TmQuickStatus(OverallTransferStatus.NO_TRANSFER, true), ic_nh_e, ic_nh_e);
			SetupIcon(new TmQuickStatus(OverallTransferStatus.DOWNLOAD_IN_PROGRESS, false), ic_d, ic_d_b);
			SetupIcon(new TmQuickStatus(OverallTransferStatus.DOWNLOAD_IN_PROGRESS, true), ic_d_e, ic_d_b_e);
			SetupIcon(new TmQuickStatus(OverallTransferStatus.UPLOAD_IN_PROGRESS, false), ic_u, ic_u_b);
			SetupIcon(new TmQuickStatus(OverallTransferStatus.UPLOAD_IN_PROGRESS, true), ic_u_e, ic_u_b_e);
			SetupIcon(new TmQuickStatus(OverallTransferStatus.UL_AND_DL_IN_PROGRESS, false), ic_du, ic_du_b);
			SetupIcon(new TmQuickStatus(OverallTransferStatus.UL_AND_DL_IN_PROGRESS, true), ic_du_e, ic_du_b_e);
		}

		private System.Drawing.Icon GetIcon(string name)
		{
			// Windows 2000 (NT 5.0) gets icon variants whose resource names end in _2k, so both
			// sets of names must exist in the resources.
			if (IsWin2k())
			{
				name = name + "_2k";
			}
			return (System.Drawing.Icon)rm.GetObject(name);
		}

		private bool IsWin2k()
		{
			OperatingSystem osInfo = Environment.OSVersion;
			return osInfo.Platform == PlatformID.Win32NT && osInfo.Version.Major == 5 && osInfo.Version.Minor == 0;
		}

		private void SetupIcon(TmQuickStatus status, System.Drawing.Icon offIcon, System.Drawing.Icon onIcon)
		{
			// Builds the pair from parallel lists, mapping false to offIcon and true to onIcon to
			// match the flag IconBlinker flips. Registering the same status twice makes Add throw.
			icons.Add
				(
					status,
					New.Dictionary<bool, System.Drawing.Icon>
						(
							New.List<bool>(new bool[] { false, true }),
							New.List<System.Drawing.Icon>(new System.Drawing.Icon[] { offIcon, onIcon })
						)
				);
		}

		private void FillContextMenu(ContextMenu menu)
		{
			menu.MenuItems.Add(menuItems[TmTrayIconAction.SHOW_HIDE]);
			menu.MenuItems.Add("-");
			menu.MenuItems.Add(menuItems[TmTrayIconAction.OPTIONS]);
			menu.MenuItems.Add("-");
			menu.MenuItems.Add(menuItems[TmTrayIconAction.EXIT]);
		}

		private void CreateMenuItems()
		{
			MenuItem showHide = new MenuItem("&Hide");
			showHide.DefaultItem = true;
			menuItems.Add(TmTrayIconAction.SHOW_HIDE, showHide);
			menuItems.Add(TmTrayIconAction.OPTIONS, new MenuItem("Opt&ions..."));
			menuItems.Add(TmTrayIconAction.EXIT, new MenuItem("E&xit"));
		}

		private void ShowTransferStatus()
		{
			// Each helper supplies one segment of the text, with the upload line after a newline;
			// the balloon is asked to stay for five seconds.
			TmFullStatusInfo tmInfo = statusProvider();
			string tooltipText =
				string.Format
				(
					"{0}{1}{2}\n{3}",
					NotifierHelper.GetSendingDistroTooltip(tmInfo.CurrentDistroSubject, tmInfo.CurrentDistroRemaining),
					NotifierHelper.GetPendingDistroTooltip(tmInfo.PendingDistroCount),
					NotifierHelper.GetRemainingTooltip("Download", tmInfo.DownloadRemaining),
					NotifierHelper.GetRemainingTooltip("Upload", tmInfo.UploadRemaining)
				);
			icon.BalloonTipText = tooltipText;
			icon.BalloonTipTitle = "THRU Transfer Status";
			icon.BalloonTipIcon = ToolTipIcon.Info;
			icon.ShowBalloonTip(5000);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// The blinker is disposed first because its timer writes to the icon, and the handlers
			// are removed before the icon itself is disposed.
			blinker.Dispose();
			icon.DoubleClick -= new EventHandler(StopClickTimer);
			icon.Click -= new EventHandler(IconClick);
			icon.Dispose();
			clickTimer.Stop();
			clickTimer.Dispose();
			statusUpdateTimer.Dispose();
		}

		#endregion

		/// <summary>
		/// Every action key must name an existing menu item, which the assert checks in debug
		/// builds. SHOW_HIDE is also wired to the icon's double click, so actions must contain that
		/// key.
		/// </summary>
		public void BindControlsToActions(Dictionary<TmTrayIconAction, IAction> actions)
		{
			foreach (TmTrayIconAction action in actions.Keys)
			{
				Debug.Assert(menuItems.ContainsKey(action));
				actions[action].AddControl(new MenuActionControl(menuItems[action]));
			}
			actions[TmTrayIconAction.SHOW_HIDE].AddControl(new NotifyIconDoubleClickActionControl(icon));
		}
	}
}
