using System;
using System.Windows.Forms;

namespace NORSALIO.Tests
{
    public static class WindowMessages
    {
        /// <summary>
        /// Runs the window's messages until the condition gives a value (at most 30 s); else the
        /// program named did not get there.
        /// </summary>
        public static T Until<T>(Func<T> condition, string program) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                T result = condition();
                if (result != null) return result;
                System.Threading.Thread.Sleep(50);
            }
            throw new TimeoutException(program + " did not get there in time.");
        }
    }
}
