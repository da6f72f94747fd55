/*
 * Blinks a tray icon by switching, every 750 ms, between the two icons of a pair keyed false and
 * true. SetIcons swaps in a new pair, while DisplayIcon sets a single icon directly without
 * touching the pair.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers
{
	class IconBlinker : IDisposable
	{
		private NotifyIcon icon;
		private Timer blinkTimer;
		private Dictionary<bool, System.Drawing.Icon> icons = new Dictionary<bool, System.Drawing.Icon>(2);
		private bool iconStatus = false;
		private const int BLINK_INTERVAL = 750;

		public IconBlinker(NotifyIcon icon)
		{
			this.icon = icon;
			blinkTimer = new Timer();
			blinkTimer.Interval = BLINK_INTERVAL;
			blinkTimer.Tick += new EventHandler(ChangeIcon);
		}

		/// <summary>
		/// Does nothing until a pair with exactly two entries is set. Each tick flips the flag so
		/// the false and true icons alternate, and a pair of identical icons shows no visible
		/// blink.
		/// </summary>
		private void ChangeIcon(object sender, EventArgs e)
		{
			if (icons.Count != 2) return;
			iconStatus = !iconStatus;
			icon.Icon = icons[iconStatus];
		}

		public void DisplayIcon(System.Drawing.Icon icon)
		{
			this.icon.Icon = icon;
		}

		public void SetIcons(Dictionary<bool, System.Drawing.Icon> icons)
		{
			this.icons = icons;
		}

		public void Start()
		{
			blinkTimer.Start();
		}

		public void Stop()
		{
			blinkTimer.Stop();
		}

		#region IDisposable Members

		public void Dispose()
		{
			blinkTimer.Dispose();
		}

		#endregion
	}
}
