/*
 * Sets up .NET Remoting over IPC. The channel's port name is chosen from the application id.
 * MarshalByRefObject types are published as singletons under their name followed by
 * Product.Version. RemoteUrl builds client URLs with the same naming, so a client reaches a
 * service only when both sides have the same version string. If creating the channel fails for any
 * reason, the code looks up an already registered channel with that name instead.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using NORSALIO.Common.CollectionUtils;
using log4net;

namespace NORSALIO.Common.Remoting
{
    /// <summary>
    /// Helper for remoting.
    /// </summary>
    public class RemotingHelper
    {
        public static IChannel RegisterIpcChannel(ApplicationId appId)
        {
            log.Debug(String.Format("Opening channel for {0}", appId));
            IChannel chnl = CreateChannel(appId);
            // The second argument turns off channel security (ensureSecurity is false). Access is
            // limited instead by the authorizedGroup property set in CreateChannel.
            ChannelServices.RegisterChannel(chnl, false);
            log.Debug(String.Format("Channel [{0}] opened", chnl.ChannelName));
            return chnl;
        }

        private static IChannel CreateChannel(ApplicationId appId)
        {            
            try
            {
                // exclusiveAddressUse false lets the port name be opened when another channel
                // already uses it, and authorizedGroup limits connections to the current Windows
                // account's name.
                System.Collections.IDictionary ipcProps =
                    New.Properties(
                        "portName",  ChannelName(appId),
                        "exclusiveAddressUse", false,
                        "authorizedGroup", WindowsIdentity.GetCurrent().Name);

                // Binary formatters are used on both the client and server side.
                return new IpcChannel(
                    ipcProps,
                    new BinaryClientFormatterSinkProvider(),
                    new BinaryServerFormatterSinkProvider());
            }
            catch (Exception ex)
            {
                // re-use existing channel
                log.Error("Error in creating channel", ex);
                return ChannelServices.GetChannel(ChannelName(appId));
            }
        }

        public static void RegisterService<ServiceType>(string name)
            where ServiceType : MarshalByRefObject
        {
            // A name registered again (the Transfer Manager window opened anew) keeps its entry:
            // .NET replaces it with the same one, Mono refuses the second registration.
            if (Array.Exists(RemotingConfiguration.GetRegisteredWellKnownServiceTypes(), entry => entry.ObjectUri == name + Product.Version)) return;
            // the service name and version are registered
            RemotingConfiguration.RegisterWellKnownServiceType(
                typeof(ServiceType),
                name + Product.Version,
                WellKnownObjectMode.Singleton);
            // The logged name excludes the version suffix that was actually registered.
            string strMsg = "Object [{0}] with name '{1}' successfully registered";
            log.Debug(string.Format(strMsg, typeof(ServiceType).Name, name));
        }

        public static void Unregister(IChannel channel)
        {
            // A null channel throws before anything is unregistered.
            if (channel == null)
                throw new ArgumentNullException("channel");
            ChannelServices.UnregisterChannel(channel);
            log.Debug(String.Format("Shutdown channel [{0}]",
                channel.ChannelName));
        }

        public static string RemoteUrl(string name, ApplicationId appId)
        {
            return string.Format("ipc://{0}/{1}{2}", ChannelName(appId), name,
                Product.Version);
        }

        private static string ChannelName(ApplicationId appId)
        {
            // Only NORSALIOOutlookAddIn maps to the plugin channel; every other application id
            // shares the standalone name.
            return appId == ApplicationId.NORSALIOOutlookAddIn ?
                "GARNOZA_OL_PLUGIN" : "GARNOZA_TM_STANDALONE";
        }

        private static ILog log = LogManager.GetLogger(typeof(RemotingHelper));
    }
}
