using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using NORSALIO.WS.Login;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    [Collection(RunningTransferManager.Collection)]
    public class SslCertificatePromptTests
    {
        /// <summary>
        /// Job 12, in the running Transfer Manager (whose context sets the certificate policy):
        /// logging in to a server whose certificate fails the check (self-signed) asks the user
        /// once; accepted, the login goes through, and the certificate is not asked about again.
        /// </summary>
        [Fact]
        public void UntrustedCertificateIsAskedAboutOnceAndAcceptedLoginGoesThrough()
        {
            List<string> asked = new List<string>();
            using (LocalServer server = new LocalServer(true))
            using (Answer(DialogResult.Yes, asked))
            {
                ILoginService login = (ILoginService)RunningTransferManager.Tm.TmContext.GetObject("LoginService");
                ConnectionParameters cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);

                Assert.NotNull(login.Login(cp, false));
                Assert.NotNull(login.Login(cp, false));
            }
            Assert.Equal(new[] { "Security Alert" }, asked);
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
