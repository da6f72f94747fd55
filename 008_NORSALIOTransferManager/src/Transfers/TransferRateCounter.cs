/*
 * Estimates a transfer rate from the amounts that running transfers report, kept in a sliding
 * window of one entry per second that holds at most the latest 60. StartCounting and StopCounting
 * keep a count of active transfers. While that count is above zero, reported amounts either add to
 * the current slot or open a new one, and zero slots fill any gap. When the count falls to zero, a
 * ten-second timer saves the last non-zero rate as the previous rate and clears the window. All
 * access to the window locks its SyncRoot, and because Monitor is reentrant, methods that call
 * each other under the lock do not deadlock.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

namespace NORSALIO.TransferManager.Transfers
{
	public class TransferRateCounter : ITransferRateCounter
	{
		private const int SLIDING_SCALE_BASE = 60;

		private System.Windows.Forms.Timer resetTimer;
        /// <summary>
        /// Number of transfers currently counting; the window is reset only after this drops to
        /// zero and stays there for the timer interval.
        /// </summary>
        private int active = 0;
        private ArrayList rates = ArrayList.Synchronized(new ArrayList(SLIDING_SCALE_BASE));
        private int previousTransferRate = 0;
        private bool started = false;

        public TransferRateCounter()
		{
            resetTimer = new System.Windows.Forms.Timer();
			resetTimer.Interval = 10000;
			resetTimer.Tick += new EventHandler(OnTickResetTimer);
		}

        public bool IsStarted
        {
            get
            {
                return started;
            }
        }

		private void OnTickResetTimer(object sender, EventArgs e)
		{
			Monitor.Enter(rates.SyncRoot);
            try
			{
				resetTimer.Stop();
				int transferRate = GetTransferRate();
                if (transferRate > 0) previousTransferRate = transferRate; 
                Reset();
			}
			finally
			{
				Monitor.Exit(rates.SyncRoot);
			}
		}

		public void StartCounting()
		{
			Monitor.Enter(rates.SyncRoot);
            try
            {
                active++;
                // A new transfer cancels any pending reset, so the window keeps its history.
                resetTimer.Stop();
                started = true;
            }
			finally
			{
				Monitor.Exit(rates.SyncRoot);
			}
		}

		public void StopCounting()
		{
			Monitor.Enter(rates.SyncRoot);
            try
			{
				active--;
				if (active == 0)
				{
					resetTimer.Start();
				}
				started = false;
			}
			finally
			{
				Monitor.Exit(rates.SyncRoot);
			}
		}

        public void RegisterTransferPortion(long portionSize)
        {
            Monitor.Enter(rates.SyncRoot);
            try
            {
                // Amounts are ignored while no transfer is counting, and a zero amount never opens
                // a slot.
                if (active == 0 || portionSize == 0) return;

                DateTime currentTime = DateTime.Now;
                if (rates.Count == 0)
                {
                    rates.Add(new TransferPortion(currentTime, portionSize));
                    return;
                }

                TransferPortion portion = (TransferPortion)rates[rates.Count - 1];
                TimeSpan difference = currentTime.Subtract(portion.Time);
                int differenceInSeconds = difference.Seconds + (difference.Minutes + difference.Hours*24)*SLIDING_SCALE_BASE;
                // Example: with the last slot stamped 10:00:00, a report at 10:00:03 gives 3. Zero
                // slots are added for 10:00:01 and 10:00:02, and the report opens a slot at
                // 10:00:03. A report within the same second is added to the last slot instead.
                if (differenceInSeconds >= 1)
                {
                    IncreaseQueue(differenceInSeconds - 1, portion.Time);
                    rates.Add(new TransferPortion(currentTime, portionSize));
                }
                else
                {
                    portion.Portion += portionSize;
                }
            }
            finally
            {
                Monitor.Exit(rates.SyncRoot);
            }
        }

        /// <summary>
        /// Stamps the gap slots one second apart, starting just after time, to keep one slot per
        /// second in the window.
        /// </summary>
        private void IncreaseQueue(int count, DateTime time)
        {
            for (int i = 0; i < count; i++)
            {
                DateTime newTime = time.AddSeconds(i + 1);
                rates.Add(new TransferPortion(newTime, 0));
            }
        }

		public void Reset()
		{
			Monitor.Enter(rates.SyncRoot);
			try
			{
                rates.Clear();
			}
			finally
			{
				Monitor.Exit(rates.SyncRoot);
			}
		}

		public int GetPreviousTransferRate()
		{
			return previousTransferRate;
		}

        public int GetTransferRate()
        {
            Monitor.Enter(rates.SyncRoot);
            try
            {
                if (rates.Count == 0)
                {
                    return 0;
                }

                DateTime currentTime = DateTime.Now;
                TransferPortion portion = (TransferPortion)rates[rates.Count - 1];
                TimeSpan difference = currentTime.Subtract(portion.Time);
                int differenceInSeconds = difference.Seconds + (difference.Minutes + difference.Hours * 24) * SLIDING_SCALE_BASE;
                // Pads zero slots towards the current time, so an idle spell lowers the rate
                // instead of leaving the last busy seconds to dominate it.
                if (differenceInSeconds >= 1) IncreaseQueue(differenceInSeconds - 1, portion.Time);
                TruncateRatesQueueIfNeeded();

                long totalSize = 0;
                foreach (TransferPortion item in rates)
                {
                    totalSize += item.Portion;
                }

                TransferPortion lastItem = (TransferPortion)rates[rates.Count - 1];
                TransferPortion firstItem = (TransferPortion)rates[0];

                TimeSpan period = lastItem.Time.Subtract(firstItem.Time);
                // The rate is the sum over all slots divided by the span from the first to the
                // last slot stamp, scaled to per second. For example, slots at 0 s, 1 s and 2 s
                // holding 1000, 2000 and 3000 give 6000 / 2000 ms * 1000 = 3000.
                long totalTimeInMillis = period.Milliseconds + (period.Seconds + (period.Minutes + period.Hours*24)*SLIDING_SCALE_BASE)*1000;

                // A single slot has no span, so its amount is returned as the per-second rate.
                if (totalTimeInMillis == 0)
                {
                    return (int)totalSize;
                }
                double transferRateAsDouble = ((double)totalSize)/((double) totalTimeInMillis);
                return (int)Math.Round(transferRateAsDouble*1000);
            }
            finally
            {
                Monitor.Exit(rates.SyncRoot);
            }
        }

        private void TruncateRatesQueueIfNeeded()
        {
            Monitor.Enter(rates.SyncRoot);
            try
            {
                // Keeps only the newest 60 slots; with 65 slots, the first 5 are removed.
                if (rates.Count > SLIDING_SCALE_BASE)
                {
                    rates.RemoveRange(0, rates.Count - SLIDING_SCALE_BASE);
                }
            }
            finally
            {
                Monitor.Exit(rates.SyncRoot);
            }
        }

    }
}
