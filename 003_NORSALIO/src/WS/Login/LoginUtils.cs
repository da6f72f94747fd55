using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using NORSALIO.Config;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS.Login
{
    /// <summary>
    /// Logs in with the authenticator the connection parameters call for; when the stored
    /// parameters no longer work, asks the user for new ones in the login dialog.
    /// </summary>
    public class LoginUtils : ILoginUtils
    {
        private IAuthenticatorFactory authenticatorFactory;
        private ILoginDialogFactory dialogFactory;
        private ISynchronizeInvoke invoker;

        public LoginUtils(IAuthenticatorFactory authenticatorFactory, ILoginDialogFactory dialogFactory, ISynchronizeInvoke invoker)
        {
            this.authenticatorFactory = authenticatorFactory;
            this.dialogFactory = dialogFactory;
            this.invoker = invoker;
        }

        public NORSALIOSessionData Login(IConnectionParameters cp, bool silent)
        {
            return Login(cp, null, silent);
        }

        public NORSALIOSessionData Login(IConnectionParameters cp, ProxyConfig proxyConfig, bool silent)
        {
            return authenticatorFactory.GetAuthenticator(cp, proxyConfig).Login(silent);
        }

        /// <summary>
        /// The dialog runs on the invoker's (GUI) thread; cancelling it ends in
        /// UserNotLoggedInException.
        /// </summary>
        public CPWithSession GetNewCP(IServerKey server, ISession session)
        {
            LoginDialogResult result = Call.Using(invoker).Generator(delegate
            {
                return dialogFactory.CreateDialog().ShowDialog(this, server, session.ConnectionParameters, session.LastError);
            });
            if (result.DialogResult != DialogResult.OK)
                throw new UserNotLoggedInException(session.LastError, true);
            return new CPWithSession(result.ConnectionParameters, result.SessionData);
        }
    }
}
