using System;
using System.Threading;
using System.Windows.Forms;
using Lotus.FacadeClient;
using Microsoft.Win32;
using NORSALIO.ComFacade;
using NORSALIO.Config;
using NORSALIO.Tests.Server;
using NORSALIO.WS;

namespace NORSALIO.Tests.ComFacade
{
    /// <summary>
    /// The Notes side of the facade: the local server stand-in is the default server (its
    /// parameters stored as the options page stores them), and a GUI thread creates the factory by
    /// its ProgId, as the COM client does, and pumps messages until Dispose shuts the factory down.
    /// </summary>
    public sealed class FacadeHost : IDisposable
    {
        private const string Connections = @"Software\THRU\Client\Connections";

        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

        public readonly LocalServer Server = new LocalServer();
        public IComFacadeFactory Factory;
        private readonly ConnectionParameters cp;
        private readonly object previousDefault;
        private Control gui;

        public FacadeHost()
        {
            cp = new ConnectionParameters(Server.SiteUrl, LocalServer.User, LocalServer.Password);
            previousDefault = Registry.CurrentUser.CreateSubKey(Connections).GetValue("DefaultServer");
            using (FTHWSContext context = new FTHWSContext(null, FTHWSConsts.OutlookPluginAppId, new Model()))
                context.CPRegistry.UpdateConnectionParameters(ServerKeys.Default, cp);
            // Mono keeps registry writes in memory for a while: written out now, for a Transfer
            // Manager a test starts.
            using (RegistryKey connections = Registry.CurrentUser.OpenSubKey(Connections))
            using (RegistryKey server = connections.OpenSubKey(new ServerKey(cp).ToString()))
            {
                connections.Flush();
                server.Flush();
            }

            Exception failure = null;
            ManualResetEvent started = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                try
                {
                    gui = new Control();
                    gui.CreateControl();
                    Factory = Program.CreateFactory(Program.FACTORY_PROGID);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                started.Set();
                if (failure == null) Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            started.WaitOne();
            if (failure != null) throw failure;
        }

        /// <summary>Runs the call on the thread that created the factory, as the COM client calls it.</summary>
        public void OnGuiThread(MethodInvoker call)
        {
            gui.Invoke(call);
        }

        public void Dispose()
        {
            gui.Invoke(new MethodInvoker(() =>
            {
                Factory.Shutdown();
                Application.ExitThread();
            }));
            RegistryKey connections = Registry.CurrentUser.OpenSubKey(Connections, true);
            connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
            if (previousDefault == null)
                connections.DeleteValue("DefaultServer", false);
            else
                connections.SetValue("DefaultServer", previousDefault);
            Server.Dispose();
        }
    }
}
