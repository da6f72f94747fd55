/*
 * Wraps a Windows Forms timer so each Start yields one Tick: the handler stops the timer before
 * raising Tick, and Start restarts the countdown from the full interval.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.Utils
{
    public class OneShotTimer : IOneShotTimer
    {
        private Timer timer;

        public event NoArgsAction Tick;

        /// <summary>
        /// Runs action once, about a millisecond later, through the calling thread's message loop.
        /// </summary>
        public static void Schedule(NoArgsAction action)
        {
            OneShotTimer timer = new OneShotTimer(1);
            timer.Tick += delegate()
            {
                action();
            };
            timer.Start();
        }

        public OneShotTimer(int interval)
        {
            timer = new Timer();
            timer.Interval = interval;
            timer.Tick += OnTimerTick;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            timer.Stop();
            Fire.Event(Tick);
        }

        public void Start()
        {
            timer.Stop();
            timer.Start();
        }
        public void Stop()
        {
            timer.Stop();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
