/*
 * Builds remoting proxies for objects published on this application's IPC channel, using the URL
 * that RemotingHelper.RemoteUrl derives from the object name and the application id.
 * Activator.GetObject only creates the proxy; the server is first contacted when a member is
 * called.
 */
using System;

namespace NORSALIO.Common.Remoting
{
    public class RemoteObjectLocator : IRemoteObjectLocator
    {
        public RemoteObjectLocator(ApplicationId appId)
        {
            this.appId = appId;
        }

        public ObjectType GetObject<ObjectType>(string name)
        {
            return (ObjectType)Activator.GetObject(
                typeof(ObjectType), 
                RemotingHelper.RemoteUrl( name, appId ));
        }

        private ApplicationId appId;
    }
}
