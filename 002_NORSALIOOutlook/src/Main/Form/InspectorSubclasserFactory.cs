/*
 * Finds the native window of an inspector and attaches an InspectorSubclasser to it, keeping one
 * subclasser per window handle. A WindowFinder searches by inspector caption and window class and
 * passes each candidate window to CheckInspectorWindow. That callback reads the shared id field,
 * so GetInspectorSubclasser must set id before searching. Subclassers remove themselves from the
 * table through their Disposed event.
 */
#region

using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Platform;
using log4net;
using Microsoft.Office.Interop.Outlook;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    public class InspectorSubclasserFactory : IInspectorSubclasserFactory
    {
        public IInspectorSubclasser GetInspectorSubclasser(int subclasserId, _Inspector inspector)
        {
            id = subclasserId;
            WindowFinder finder =
                new WindowFinder(inspector.Caption, OutlookConsts.OUTLOOK_WINDOW_CLASS);
            log.Debug("Finding window with caption " + inspector.Caption +
                ", subclasserId=" + subclasserId);
            // The finder returns IntPtr.Zero when no candidate is accepted, and this method then
            // returns null.
            IntPtr hWnd = finder.FindWindow(CheckInspectorWindow);
            log.Debug("Window finder: " + subclasserId + ", hWnd=" + hWnd);
            if (hWnd == IntPtr.Zero)
            {
                log.Error("Cannot find the window to subclass");

                return null;
            }
            else
            {
                return Map.Get(subclassers, hWnd);
            }
        }

        private bool CheckInspectorWindow(IntPtr hWnd)
        {
            // An InspectorSubclasser answers this message with 1. A nonzero reply means a
            // subclasser is already attached to the window.
            int subclassed = Win32.SendMessage(hWnd, WM_QUERY_INSPECTOR_SUBCLASSED, 0, 0);
            if (subclassed == 0)
            {
                log.Debug("Subclasser did not respond " + hWnd);
                // With no reply, a table entry for this handle is stale. It is disposed, and its
                // Disposed handler removes it before a new subclasser is created and stored.
                if (subclassers.ContainsKey(hWnd))
                {
                    log.Debug("Subclassers chain is broken, disposing " + hWnd);
                    InspectorSubclasser inactive = subclassers[hWnd];
                    inactive.Dispose();
                }
                InspectorSubclasser s = new InspectorSubclasser(id, hWnd);
                s.Disposed += SubclasserDisposed;
                Map.Add(subclassers, hWnd, s);
                return true;
            }
            else
            {
                log.Debug("Subclasser responded " + hWnd);
                InspectorSubclasser inactive = Map.Get(subclassers, hWnd);
                log.Debug("Existing subclasser "
                    + ((inactive == null) ? "null" : inactive.Id.ToString()));
                System.Diagnostics.Debug.Assert(inactive != null);
                // A subclasser that already answers is reused only after its window has seen
                // WM_CLOSE. It is then reset and given the new id; otherwise the window is
                // rejected.
                if (inactive.Closed)
                {
                    log.Debug("Reusing subclasser " + inactive.Id +
                        ", now it will be " + id);
                    inactive.Reset();
                    inactive.Id = id;
                    return true;
                }
                else
                    return false;
            }
        }

        private void SubclasserDisposed(IntPtr hWnd, InspectorSubclasser origin)
        {
            origin.Disposed -= SubclasserDisposed;
            subclassers.Remove(hWnd);
        }

        public void Dispose()
        {
            // The values are copied first because each Dispose raises Disposed, whose handler
            // removes entries from subclassers during the loop.
            List<InspectorSubclasser> remainingSubclassers =
                new List<InspectorSubclasser>(subclassers.Values);
            foreach (InspectorSubclasser s in remainingSubclassers)
            {
                s.Dispose();
            }
            remainingSubclassers.Clear();
            subclassers.Clear();
        }

        private static ILog log = LogManager.GetLogger(typeof(InspectorSubclasserFactory));
        private Dictionary<IntPtr, InspectorSubclasser> subclassers =
            new Dictionary<IntPtr, InspectorSubclasser>();

        public const int WM_QUERY_INSPECTOR_SUBCLASSED = 3024;
        /// <summary>
        /// Holds the subclasser id for the current search and is overwritten by each
        /// GetInspectorSubclasser call.
        /// </summary>
        private long id = 0;
    }
}
