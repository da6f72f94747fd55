/*
 * Disposable scope that locks painting of a control's window with LockWindowUpdate and unlocks it
 * on Dispose, so it belongs in a using block. A failed lock is logged, not thrown.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Platform;
using log4net;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Locks UI updates.
    /// </summary>
    public class LockUpdateSession : IDisposable
    {
        public LockUpdateSession(Control control)
        {
            System.Diagnostics.Debug.Assert(control != null);
            // Reading Handle creates the window if it does not exist yet.
            IntPtr handle = control.Handle;
            System.Diagnostics.Debug.Assert(handle != IntPtr.Zero);
            bool isLocked = Win32.LockWindowUpdate(handle);
            if (!isLocked)
                log.Error("LockWindowUpdate() failed for handle " + handle);
        }

        public void Dispose()
        {
            // Passing IntPtr.Zero releases whichever window is currently locked, because
            // LockWindowUpdate allows only one at a time.
            Win32.LockWindowUpdate(IntPtr.Zero);
        }
        private static readonly ILog log = LogManager.GetLogger(typeof(LockUpdateSession));
    }
}
