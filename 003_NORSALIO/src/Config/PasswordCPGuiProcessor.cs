/*
 * Connects a connection-parameters page to password-based login. It fills the page from stored
 * parameters, lists the trimmed fields the base class checks for emptiness along with the names
 * used for them, and builds new connection parameters from what was typed.
 */
using System.Collections.Generic;
using NORSALIO;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Login;

namespace NORSALIO.Config {
    public class PasswordCpGuiProcessor : BaseCpGuiProcessor, ICpGuiProcessor {
        private const string EMPTY_MSG = "Connection parameters cannot be empty.\n\rPlease enter {0}.";
        
        private ConnectionParameters cp;

        public PasswordCpGuiProcessor(ConnectionParameters cp, ILoginService service, IErrorMessageFormatter errorFormatter, ISessionRegistry sessionRegistry)
            : base(service, errorFormatter, EMPTY_MSG, sessionRegistry) {
            this.cp = cp;
        }

        public override void DoBindControls(ICpGuiPage page) {
            System.Diagnostics.Debug.Assert(!(page == null));

            page.CurrentAuthMode = ThruAuthMode.PASSWORD_BASED;

            page.UrlTxt = Is.NullOrEmpty(cp.ConnectionUrl) ? "https://" : cp.ConnectionUrl;
            page.UsernameTxt = cp.UserName;
            page.PasswordTxt = cp.Password;
        }

        protected override void SetupEmptyCheckPairs(ICpGuiPage page, List<Pair<string, string>> substs) {
            string url = page.UrlTxt.Trim();
            substs.Add(Create.Pair(url.ToLower() == "https://" ? "" : url, "ExampleVendor server URL"));
            substs.Add(Create.Pair(page.UsernameTxt.Trim(), "username"));
            substs.Add(Create.Pair(page.PasswordTxt.Trim(), "password"));
        }

        public override IConnectionParameters GetCp(ICpGuiPage page) {
            return new ConnectionParameters(
                page.UrlTxt.Trim(),
                page.UsernameTxt.Trim(),
                page.PasswordTxt.Trim()
                );
        }
    }
}
