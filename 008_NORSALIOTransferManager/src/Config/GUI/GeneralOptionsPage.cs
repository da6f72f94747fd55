/*
 * Edits the default THRU connection parameters and the proxy settings inside an options tab.
 * LoadFromModel reads the default parameters from the registry and picks a password or
 * single-sign-on processor by their type, then lets it fill the text boxes. ValidateOptions,
 * SaveToModel and the text-box properties all go through that processor, so LoadFromModel must run
 * first. LoginService, ErrorFormatter, SessionRegistry and CpRegistry must be set before loading,
 * because the processor receives their values when it is built. Edits to any text box or an
 * accepted proxy change raise OptionsChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.WS.Login;
using ILoginService=NORSALIO.WS.Login.ILoginService;

namespace NORSALIO.TransferManager.Config.GUI
{
    public partial class GeneralOptionsPage : UserControl , IOptionsPage, ICpGuiPage
    {
        /// <summary>
        /// Maps each connection field to its text box so ReadOnly can enable or disable all four in
        /// one loop.
        /// </summary>
        private Dictionary<GuiCpControl, Control> cpControls = new Dictionary<GuiCpControl, Control>();
        private ILoginService service;
        private ProxyConfig proxyConfig;
        private IErrorMessageFormatter errorFormatter;
        private ICPRegistry cpRegistry;
        private BinaryAction<IOptionsPage,string> errorHandler;
        private ICpGuiProcessor processor;
        private bool readOnly;
        private ISessionRegistry sessionRegistry;

        public GeneralOptionsPage()
        {
            InitializeComponent();
            cpControls.Add(GuiCpControl.Url, urlTxt);
            cpControls.Add(GuiCpControl.TicketServerUrl, ticketServerUrl);
            cpControls.Add(GuiCpControl.Password, pwdTxt);
            cpControls.Add(GuiCpControl.Login, loginTxt);
        }

        public TabPage Page { get { return generalTabPage; } }

        public ISessionRegistry SessionRegistry
        {
            set { sessionRegistry = value; }
        }

        /// <summary>
        /// The proxy configuration is kept in the page and written back unchanged by SaveToModel
        /// unless the proxy dialog replaced it.
        /// </summary>
        public void LoadFromModel(ITMConfigurationModel model)
        {
            IConnectionParameters parameters = cpRegistry.GetDefaultCP();
            proxyConfig = model.ProxyConfig;
            BindToCp(parameters, model.ConnectionParametersNotEditable);
        }

        private void BindToCp(IConnectionParameters parameters , bool isReadOnly)
        {
            // Only one of the two delegates runs, chosen by the concrete type of the parameters
            // through Accept.
            CPTypeDispatcher visitor = new CPTypeDispatcher(
                delegate(ConnectionParameters cp)
                    {
                        processor = new PasswordCpGuiProcessor(cp, service, errorFormatter, sessionRegistry);
                    }, 
                delegate(SsoConnectionParameters cp)
                    {
                        processor = new SsoCpGuiProcessor(cp, service, errorFormatter, sessionRegistry);
                    }
            );
            parameters.Accept(visitor);
            processor.BindControls(this, isReadOnly);
        }

        /// <summary>
        /// Login is checked only when the processor's field validation returns true; each message
        /// reaches the caller's handler with this page as sender.
        /// </summary>
        public void ValidateOptions(BinaryAction<IOptionsPage, string> optionsErrorHandler)
        {
            errorHandler = optionsErrorHandler;
            if (processor.ValidateControls(this, ValidateHandler, null))
            {
                processor.ValidateLogin(this, proxyConfig, ValidateHandler);
            }
        }

        private void ValidateHandler(string msg)
        {
            errorHandler(this, msg);
        }

        /// <summary>
        /// Whitespace-only text counts as empty; an empty box takes focus so the user lands on it.
        /// </summary>
        private static bool CheckEmptyField(TextBox txt)
        {
            if (txt.Text.Trim() == "")
            {
                txt.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The parameters are saved under the default server key, matching the default ones loaded
        /// in LoadFromModel.
        /// </summary>
        public void SaveToModel(ITMWritableConfigurationModel model)
        {
            cpRegistry.UpdateConnectionParameters(ServerKeys.Default, processor.GetCp(this));
            model.ProxyConfig = proxyConfig;
        }

        /// <summary>
        /// Wired to TextChanged of all four text boxes, so setting text through the properties
        /// below also raises OptionsChange.
        /// </summary>
        private void FireOptionsChanged(object sender, EventArgs e)
        {
            if(optionsChange != null)  optionsChange();
        }

        /// <summary>
        /// Focuses the first empty field in the order URL, username, password; for example, with
        /// the URL filled and the username blank, the username gets focus and the password is not
        /// checked.
        /// </summary>
        public void OnBeforeShow() {
            if (CheckEmptyField(urlTxt))
            {
                if (CheckEmptyField(loginTxt)) CheckEmptyField(pwdTxt);
            }
        }

        private NoArgsAction optionsChange;
        public event NoArgsAction OptionsChange
        {
            add { optionsChange += value; }
            remove { optionsChange -= value; }
        }

        public ILoginService LoginService
        {
          set { service = value; }
        }
        public IErrorMessageFormatter ErrorFormatter
        {
            set { errorFormatter = value; }
        }

        public ICPRegistry CpRegistry
        {
            set
            {
                cpRegistry = value;
            }
        }

        private void OnConfigureProxy(object sender, EventArgs e)
        {
            // The dialog edits a copy, so cancelling leaves the stored proxy configuration
            // untouched.
            ProxyConfigDialog proxyConfigDialog = new ProxyConfigDialog(ProxyConfig.Copy(proxyConfig));
            // OptionsChange fires only when the user confirms and the result differs from the
            // current configuration.
            if (DialogResult.OK == proxyConfigDialog.ShowDialog() && !proxyConfig.Equals(proxyConfigDialog.ProxyConfig))
            {
                FireOptionsChanged(proxyConfigDialog, EventArgs.Empty);
                proxyConfig = proxyConfigDialog.ProxyConfig;
            }
        }

        public ThruAuthMode CurrentAuthMode
        {
            // The mode is derived from panel visibility rather than stored, so it reflects the
            // last value set.
            get { return ssoPanel.Visible ? ThruAuthMode.SINGLE_SIGN_ON : ThruAuthMode.PASSWORD_BASED; }
            set
            {
                ssoPanel.Visible = value == ThruAuthMode.SINGLE_SIGN_ON;
                passwordControls.Visible = value == ThruAuthMode.PASSWORD_BASED;
            }
        }

        public string UrlTxt
        {
            get { return urlTxt.Text; }
            set { urlTxt.Text = value; }
        }

        public string UsernameTxt
        {
            get { return loginTxt.Text; }
            set { loginTxt.Text = value; }
        }

        public string PasswordTxt
        {
            get { return pwdTxt.Text; }
            set { pwdTxt.Text = value; }
        }

        public string TicketServerUrlTxt
        {
            get { return ticketServerUrl.Text; }
            set { ticketServerUrl.Text = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set {
                readOnly = value;
                foreach (Control control in cpControls.Values)
                {
                    control.Enabled = !value;
                }
                // The tooltips are active only in read-only mode, when the disabled fields need an
                // explanation.
                toolTip.Active = value;
            }
        }

        public Control Control
        {
            get { return this; }
        }
    }
}
