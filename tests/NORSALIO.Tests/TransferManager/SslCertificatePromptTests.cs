using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NORSALIO.Tests.Server;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.WS.Login;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    [Collection(RunningTransferManager.Collection)]
    public class SslCertificatePromptTests
    {
        /// <summary>
        /// In the running Transfer Manager (whose context sets the certificate policy):
        /// logging in to a server whose certificate fails the check (self-signed) asks the user
        /// once; accepted, the login goes through, and the certificate is not asked about again.
        /// </summary>
        [Fact]
        public void UntrustedCertificateIsAskedAboutOnceAndAcceptedLoginGoesThrough()
        {
            Assert.Equal(new[] { "Security Alert" }, AskedWhile(server => server.SiteUrl, cp =>
            {
                ILoginService login = (ILoginService)RunningTransferManager.Tm.TmContext.GetObject("LoginService");
                Assert.NotNull(login.Login(cp, false));
                Assert.NotNull(login.Login(cp, false));
            }));
        }

        /// <summary>
        /// A saved login on the server's http address whose session moves to its https site: the
        /// first call there fails the certificate check, and the login that follows asks about it;
        /// accepted, the call goes through on the https site.
        /// </summary>
        [Fact]
        public void ASessionMovedToHttpsAsksAboutTheCertificateAtTheNextLogin()
        {
            Assert.Equal(new[] { "Security Alert" }, AskedWhile(server => server.HttpUrl, cp =>
            {
                ((CPRegistry)RunningTransferManager.Tm.TmContext.GetObject("CPRegistry")).SetConnectionParameters(cp);
                IFTHWebService service = ((IFTHWebServiceFactory)RunningTransferManager.Tm.TmContext.GetObject("WebServiceFactory")).CreateWebService(cp.Server);
                object result = null;
                // As the explorer's model updater calls, off the window thread, which answers the prompt.
                new System.Threading.Thread(() => { try { result = service.GetRootFolder(); } catch (Exception e) { result = e; } }) { IsBackground = true }.Start();
                try
                {
                    Assert.IsType<NORSALIOFolderData>(RunningTransferManager.Until(() => result));
                }
                finally
                {
                    Registry.CurrentUser.CreateSubKey(@"Software\THRU\Client\Connections").DeleteSubKeyTree(cp.Server.ToString(), false);
                }
            }));
        }

        /// <summary>
        /// Runs a job in the running Transfer Manager against a server with its site on https (the
        /// login at the address given), answering Yes to each message box; gives their titles.
        /// </summary>
        private static List<string> AskedWhile(Func<LocalServer, string> address, Action<ConnectionParameters> job)
        {
            List<string> asked = new List<string>();
            RunningTransferManager.AsTheWindowThread(delegate
            {
                using (LocalServer server = new LocalServer(true))
                using (Answer(DialogResult.Yes, asked))
                    job(new ConnectionParameters(address(server), LocalServer.User, LocalServer.Password));
            });
            return asked;
        }

        /// <summary>Answers each message box that opens, as the user does, noting its title.</summary>
        private static Timer Answer(DialogResult answer, List<string> titles)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.DialogResult == DialogResult.None).ToList())
                {
                    titles.Add(form.Text);
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            return timer;
        }
    }
}
