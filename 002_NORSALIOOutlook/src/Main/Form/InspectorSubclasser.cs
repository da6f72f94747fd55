#region

using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using log4net;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    public class InspectorSubclasser : NativeWindow, IDisposable, IInspectorSubclasser
    {
        public InspectorSubclasser(long id, IntPtr hWnd)
        {
#if DEBUG
            System.Diagnostics.Debug.Assert(hWnd != IntPtr.Zero);
#endif
            this.id = id;
            log.Debug("Inspector subclassed " + id);
            AssignHandle(hWnd);
            this.hWnd = hWnd;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (!isDisposed)
            {
                log.Debug("Release handle " + id);
                isDisposed = true;
                Fire.Event(disposedHandlers, Handle, this);
                if (disposedHandlers != null) disposedHandlers(Handle, this);
                ReleaseHandle();
                DestroyHandle();
            }
        }

        #endregion

        #region IInspectorSubclasser Members

        public bool Closed
        {
            get { return closed; }
            set { closed = value; }
        }

        public bool InActivate
        {
            get { return inActivate; }
            set { inActivate = value; }
        }

        public bool CloseHappened
        {
            get { return closeHappened; }
        }

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public void Reset()
        {
            inActivate = false;
            closed = false;
            closeHappened = false;
        }

        public IntPtr HWnd
        {
            get { return hWnd; }
        }

        #endregion

        public event BinaryAction<IntPtr, InspectorSubclasser> Disposed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { disposedHandlers = (BinaryAction<IntPtr, InspectorSubclasser>)Delegate.Combine(disposedHandlers, value); }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { disposedHandlers = (BinaryAction<IntPtr, InspectorSubclasser>)Delegate.Remove(disposedHandlers, value); }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE)
            {
                closed = true;
                if (InActivate)
                {
                    closeHappened = true;
                    log.Debug("Close attempt detected while in activate mode " + id);
                    return;
                }
                else
                {
                    SafeDefWndProc(ref m);
                }
            }
            else if (m.Msg == WM_NCDESTROY)
            {
                log.Debug("WM_NCDESTROY received " + id);
                SafeDefWndProc(ref m);
                ((IDisposable)this).Dispose();
            }
            else if (m.Msg == InspectorSubclasserFactory.WM_QUERY_INSPECTOR_SUBCLASSED)
            {
                m.Result = new IntPtr(1);
                log.Debug("I'm already subclassed " + id);
            }
            else
            {
                SafeDefWndProc(ref m);
            }
        }

        private void SafeDefWndProc(ref Message m)
        {
            try
            {
                DefWndProc(ref m);
            }
            catch (Exception ex)
            {
                log.Error("Exception in DefWndProc " + id, ex);
            }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(InspectorSubclasser));

        private const int WM_CLOSE = 0x0010;
        private const int WM_NCDESTROY = 0x0082;
        private bool isDisposed = false;
        private long id;
        private bool closeHappened = false;
        private bool inActivate = false;
        private bool closed = false;
        private IntPtr hWnd;
        private BinaryAction<IntPtr, InspectorSubclasser> disposedHandlers;
    }
}
