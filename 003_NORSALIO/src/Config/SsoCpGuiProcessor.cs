/*
 * Binds single-sign-on connection parameters to a connection settings page. The page is switched
 * to single-sign-on mode and shows the stored ticket server URL. The trimmed URL text is
 * registered with its label for the base class's empty check, and new parameters are built from
 * that same trimmed text.
 */
using System;
using System.Collections.Generic;
using NORSALIO.WS.Login;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Config
{
    public class SsoCpGuiProcessor : BaseCpGuiProcessor, ICpGuiProcessor
    {
        /// <summary>
        /// Format pattern handed to the base class for the empty-field message; {0} is the
        /// placeholder for the missing field.
        /// </summary>
        private const string EMPTY_MSG = "Connection parameters cannot be empty.\n\rPlease enter {0}.";

        private SsoConnectionParameters cp;

        public SsoCpGuiProcessor(SsoConnectionParameters cp, ILoginService service, IErrorMessageFormatter errorFormatter, ISessionRegistry sessionRegistry)
            :base(service, errorFormatter, EMPTY_MSG, sessionRegistry)
        {
            this.cp = cp;
        }

        #region ICpGuiProcessor Members

        public override void DoBindControls(ICpGuiPage page)
        {
            System.Diagnostics.Debug.Assert(page != null);

            page.CurrentAuthMode = ThruAuthMode.SINGLE_SIGN_ON;

            string url = Is.NullOrEmpty(cp.TicketServerUrl) ? "http://" : cp.TicketServerUrl;
            page.TicketServerUrlTxt = url;
        }

        protected override void SetupEmptyCheckPairs(ICpGuiPage page, List<Pair<string, string>> substs)
        {
            string urlTxt = page.TicketServerUrlTxt.Trim();
            // Each pair holds the trimmed field text and its label, so a field containing only
            // spaces counts as empty.
            substs.Add(Create.Pair<string,string>(urlTxt, "THRU Ticket Server URL"));
         }
        
       public override IConnectionParameters GetCp(ICpGuiPage page)
        {
            // Trimming matches the text checked for emptiness, so stray surrounding spaces never
            // reach the parameters.
            return SsoConnectionParameters.FromTicketServerUrl(page.TicketServerUrlTxt.Trim());
        }

        #endregion
    }
}
