extern alias outlook;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    /// <summary>
    /// The end of the shared add-in. The collection's classes run in descending order of their
    /// names, so this one, named to sort first, runs last.
    /// </summary>
    [Collection(RunningAddin.Collection)]
    public class AddinQuitTests
    {
        /// <summary>
        /// Outlook's end: Quit shows the add-in's closing notice, then OnDisconnection tears the
        /// add-in down (remoting, contexts, its IPC channel).
        /// </summary>
        [Fact]
        public void QuitAndDisconnectTearTheAddinDown()
        {
            var connect = (outlook::NORSALIO.Outlook.Connect)RunningAddin.Host.Addin;
            Assert.NotNull(connect.Locator);
            int channels = ChannelServices.RegisteredChannels.Length;
            RunningAddin.Quit();
            RunningAddin.Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ShutdownForm"));
            Assert.Null(connect.Locator);
            Assert.Equal(channels - 1, ChannelServices.RegisteredChannels.Length);
        }
    }
}
