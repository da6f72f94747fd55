/*
 * Finds the running Outlook Application COM object, or creates one if the caller asks for it.
 * LookupApplication first makes the given Outlook window the foreground window, coming from the
 * desktop window. It then asks the running object table for the CLSID registered under the
 * Outlook.Application ProgID. If that yields nothing and createIfNeeded is set, it constructs a
 * new application object and sets mustRelease so the caller knows it owns that instance. Lookup
 * and creation failures are logged and produce null. GetTHRUAddin then searches an Application's
 * COM add-ins for ADDIN_PROGID and returns the add-in's object as IConnect.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using NORSALIO.Common.Utils;
using log4net;
using NORSALIO.Platform;

namespace NORSALIO.Common.Outlook
{
	/// <summary>
	/// Contains Outlook Application lookup code.
	/// </summary>
    public class OutlookLookup
	{
		#region APIs
		/// <summary>
		/// PreserveSig = false turns a failing HRESULT into an exception, which GetApplicationGUID
		/// relies on to fall back to the older call.
		/// </summary>
		[DllImport("ole32.dll", PreserveSig = false)]
		private static extern void CLSIDFromProgIDEx(
			[MarshalAs(UnmanagedType.LPWStr)] string progId,
			out Guid clsid );

		[DllImport("ole32.dll", PreserveSig = false)]
		private static extern void CLSIDFromProgID(
			[MarshalAs(UnmanagedType.LPWStr)] string progId,
			out Guid clsid );

		/// <summary>
		/// The HRESULT is returned as an int and checked by Native.COMCall.
		/// </summary>
		[DllImport("oleaut32.dll", CharSet = CharSet.Auto)]
		private static extern int GetActiveObject(
			ref Guid rclsid, uint reserved,
			[MarshalAs(UnmanagedType.Interface)] out object ppunk );

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SetForegroundWindow( IntPtr hWnd );

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr GetDesktopWindow();
		#endregion

		public static Microsoft.Office.Interop.Outlook.Application 
            LookupApplicationFromOutlook(bool createIfNeeded, out bool mustRelease)
		{
            // The current process's main window serves as the Outlook window when this code runs
            // inside Outlook.
            return LookupApplication(Process.GetCurrentProcess().MainWindowHandle,
                createIfNeeded, out mustRelease);
		}

        public static Microsoft.Office.Interop.Outlook.Application 
            LookupApplication(IntPtr outlookMainWnd)
        {
            bool dummy;
            // createIfNeeded is false here, so nothing is created and the discarded mustRelease is
            // always false.
            return LookupApplication(outlookMainWnd, false, out dummy);
        }

        public static Microsoft.Office.Interop.Outlook.Application 
            LookupApplication(IntPtr outlookMainWnd,
                 bool createIfNeeded, out bool mustRelease)
        {
            mustRelease = false;
            // The foreground switch to the desktop and back to the Outlook window happens before
            // the table lookup.
            EnsureOutlookRegisteredInROT(outlookMainWnd);

            object appObject = null;
            try
            {
                // The delegate captures appObject, so the object found inside Native.COMCall is
                // visible after the call.
                Generator<int> gen = delegate
                {
                    Guid guid = GetApplicationGUID();
                    return GetActiveObject(ref guid, 0, out appObject);
                };
                Native.COMCall(gen);
            }
            catch (Exception ex)
            {
                log.Error("ROT lookup failed", ex);
            }

            // The as cast yields null both when the lookup failed and when the object found is not
            // an Outlook Application.
            Microsoft.Office.Interop.Outlook.Application outApp =
                appObject as Microsoft.Office.Interop.Outlook.Application;
            if (outApp == null && createIfNeeded)
            {
                try
                {
                    outApp = CreateApplication(out mustRelease);
                }
                catch (Exception ex)
                {
                    log.Error("Failed to create Outlook.Application object", ex);
                }
            }
            return outApp;
        }

        private static Guid GetApplicationGUID()
		{
			Guid outlookGuid;
			try
			{
				// try new value for Outlook 11 first
				CLSIDFromProgIDEx("Outlook.Application", out outlookGuid);
			}
			catch
			{
				// long live backwards compatibility
				CLSIDFromProgID("Outlook.Application", out outlookGuid);
			}
			return outlookGuid;
		}

		private static void EnsureOutlookRegisteredInROT(IntPtr outlookMainWnd)
		{
			IntPtr hDesktopWindow = GetDesktopWindow();
			SetForegroundWindow(hDesktopWindow);
			SetForegroundWindow(outlookMainWnd);
		}

		private static Microsoft.Office.Interop.Outlook.Application
			CreateApplication(out bool mustRelease)
		{
            try
            {
                Microsoft.Office.Interop.Outlook.ApplicationClass app =
                    new Microsoft.Office.Interop.Outlook.ApplicationClass();
                // mustRelease is set only after construction succeeds. On failure the caller's
                // value stays false from the start of LookupApplication.
                mustRelease = true;
                return app;
            }
            catch (COMException ex)
            {
                log.Error("Failed to create Outlook.Application object", ex);
                // The COM error is rethrown as a new exception built from its error code.
                // LookupApplication catches it and logs it, so the caller gets null.
                throw Native.COMException(ex.ErrorCode);
            }
		}

        private static readonly ILog log = LogManager.GetLogger(typeof(OutlookLookup));

		private const string ADDIN_PROGID = "GARNOZAAddinShim.Connect";

		public static IConnect GetTHRUAddin(Microsoft.Office.Interop.Outlook.Application outlook)
		{
			if (outlook == null)
				return null;
			Microsoft.Office.Core.COMAddIns addIns = outlook.COMAddIns;
			foreach (Microsoft.Office.Core.COMAddIn addIn in addIns)
			{
				// ProgIds are compared after lower-casing both sides, and the first match wins
				// even when its object is not an IConnect.
				if (addIn.ProgId.ToLower() == ADDIN_PROGID.ToLower())
				{
					object obj = addIn.Object;
					return obj as IConnect;
				}
			}
			return null;
		}

	}
}
