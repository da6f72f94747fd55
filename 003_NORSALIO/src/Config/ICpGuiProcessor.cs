using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.WS;

namespace NORSALIO.Config {
    /// <summary>
    /// An options page that shows and edits connection parameters.
    /// </summary>
    public interface ICpGuiPage {
        ThruAuthMode CurrentAuthMode { set; }

        string UrlTxt { get; set; }

        string UsernameTxt { get; set; }

        string PasswordTxt { get; set; }

        string TicketServerUrlTxt { get; set; }

        bool ReadOnly { set; }

        Control Control { get; }
    }

    /// <summary>
    /// Binds one kind of connection parameters to an ICpGuiPage and checks what was entered.
    /// </summary>
    public interface ICpGuiProcessor {
        string EmptyMsg { set; }

        void BindControls(ICpGuiPage page, bool readOnly);

        bool ValidateLogin(ICpGuiPage page, ProxyConfig proxyConfig, System.Action<string> errorHandler);

        bool ValidateControls(ICpGuiPage page, System.Action<string> errorHandler,
            System.Action<List<Pair<string, string>>> additionalEmptyPairSetup);

        IConnectionParameters GetCp(ICpGuiPage page);
    }
}
