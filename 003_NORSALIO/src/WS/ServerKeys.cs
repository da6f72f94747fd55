/*
 * Converts server keys to and from Base64 strings and routes a key to type-specific code.
 * Serialize writes a key with the configured serializer and Base64-encodes the bytes. Deserialize
 * reverses this, maps an empty string to the shared default key, and treats text that fails to
 * decode as an older stored server name. ServerKeyTypeDispatcher implements the key visitor by
 * forwarding each Visit overload to the matching delegate.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Common.Serialization;
using NORSALIO.Common.Utils;
using NORSALIO.Common.StringUtils;
using System.Security;

namespace NORSALIO.WS
{
    public class ServerKeys
    {
        /// <summary>
        /// A single shared instance, so every caller of Default gets the same object.
        /// </summary>
        private static IServerKey defaultServer = new DefaultServerKey();

        public static IServerKey Default
        {
            get
            {
                return defaultServer;
            }
        }

        public static IServerKey Deserialize(string serializedServer)
        {
            // Null or empty input means no server was stored, so it yields the default key rather
            // than an error.
            if (CollectionUtils.Is.NullOrEmpty(serializedServer)) return Default;
            try
            {
                byte[] serializedObject = Convert.FromBase64String(serializedServer);
                using (var stream = new System.IO.MemoryStream(serializedObject))
                {
                    return (IServerKey)SerializationConfig.Serializer.Deserialize(stream);
                }
            }
            catch (FormatException)
            {
                // Text that is not Base64, or not a serialized key, is taken as an older stored
                // server name. For example, "myhost" fails Base64 decoding and becomes a ServerKey
                // named myhost.
                return DeserializeOld(serializedServer);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                return DeserializeOld(serializedServer);
            }
        }

        private static IServerKey DeserializeOld(string serializedServer)
        {
            return ServerKey.DeserializeOld(serializedServer);
        }

        public static string Serialize(IServerKey server)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                SerializationConfig.Serializer.Serialize(stream, server);
                return Convert.ToBase64String(stream.GetBuffer());
            }
        }
    }

    public class ServerKeyTypeDispatcher : IServerKeyVisitor
    {
        private Action<ServerKey> withServerKey;
        private Action<SsoServerKey> withSsoServerKey;
        private Action<DefaultServerKey> withDefaultServerKey;

        public ServerKeyTypeDispatcher(Action<ServerKey> withServerKey,
            Action<SsoServerKey> withSsoServerKey,
            Action<DefaultServerKey> withDefaultServerKey)
        {
            this.withServerKey = withServerKey;
            this.withSsoServerKey = withSsoServerKey;
            this.withDefaultServerKey = withDefaultServerKey;
        }

        /// <summary>
        /// Without a default-key delegate, visiting a DefaultServerKey throws
        /// InvalidOperationException instead of calling a null delegate.
        /// </summary>
        public ServerKeyTypeDispatcher(Action<ServerKey> withServerKey,
            Action<SsoServerKey> withSsoServerKey)
        {
            this.withServerKey = withServerKey;
            this.withSsoServerKey = withSsoServerKey;
        }

        public void Visit(ServerKey server)
        {
            withServerKey(server);
        }

        public void Visit(SsoServerKey server)
        {
            withSsoServerKey(server);
        }

        public void Visit(DefaultServerKey server)
        {
            if (withDefaultServerKey == null) throw new InvalidOperationException("Default server key is not supported");
            withDefaultServerKey(server);
        }
    }
}
