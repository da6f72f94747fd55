using NORSALIO.Config;

namespace NORSALIO.WS.Login
{
    public class LoginDialogFactory : ILoginDialogFactory
    {
        private IErrorMessageFormatter errorFormatter;
        private IConfigurationModel model;

        public LoginDialogFactory(IErrorMessageFormatter errorFormatter, IConfigurationModel model)
        {
            this.errorFormatter = errorFormatter;
            this.model = model;
        }

        public ILoginDialog CreateDialog()
        {
            return new LoginDialog(errorFormatter, model);
        }
    }
}
