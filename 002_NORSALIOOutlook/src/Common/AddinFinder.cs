/*
 * Lazily finds the running Outlook application and the add-in's IConnect object, then keeps both
 * until disposal. Addin does the lookup on first use and throws AddinNotFoundException when no
 * add-in is found. Dispose drops the cached add-in and releases the Outlook object only when the
 * lookup reported that it must.
 */
using System;
using NORSALIO.Common.Outlook;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;
using NORSALIO.Outlook.Common;

namespace NORSALIO.Outlook.Common
{
    public class AddinFinder: IDisposable
    {
        public IConnect Addin
        {
            get
            {
                if (addin == null)
                {
                    // The out flag records whether this instance owns the returned Outlook object
                    // and so must release it in Dispose.
                    outlook = OutlookLookup.LookupApplicationFromOutlook(true, out release);
                    addin = OutlookLookup.GetTHRUAddin(outlook);
                }

                if (addin == null)
                {
                    throw new AddinNotFoundException();
                }

                return addin;
            }
        }

        public void Dispose()
        {
            addin = null;

            if (release)
            {
                Com.Object(outlook).Dispose();
            }

            outlook = null;
        }

        bool release = false;
        private Application outlook;
        private IConnect addin;
    }

    internal class AddinNotFoundException : Exception
    {
        const String MESSAGE = "Error creating the Sent Thru folder.\n\nCould not establish a connection with Outlook.\n" +
            "Please restart Outlook. If this problem persists, please contact your administrator.";

        public AddinNotFoundException() : base(MESSAGE)
        {
        }
    }
}
