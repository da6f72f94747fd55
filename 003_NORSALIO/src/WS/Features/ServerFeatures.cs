/*
 * Holds an on/off flag for each ServerFeature value. Every instance starts with each enum value
 * present and disabled. The constructor that takes server data then turns on PROTECTED_MESSAGE
 * when that data supports it. Callers can toggle flags afterwards, and Equals compares the flag
 * maps rather than references.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NORSALIO.WS;

namespace NORSALIO.WS.Features
{
    [Serializable] 
    public class ServerFeatures
    {
        private Dictionary<ServerFeature, bool> features = new Dictionary<ServerFeature, bool>();

        private ServerFeatures()
        {
            // Walking the enum names puts every feature in the map, so AllFeatures lists them all
            // even before any is enabled.
            string[] allFeatures = Enum.GetNames(typeof(ServerFeature)); 
            foreach (string feature in allFeatures)
            {
                DisableFeature((ServerFeature)Enum.Parse(typeof(ServerFeature), feature));
            }
        }

        public static ServerFeatures Empty()
        {
            return new ServerFeatures();
        }

        public ServerFeatures(NORSALIOServerData data) : this()
        {
            ModifyFeature(ServerFeature.PROTECTED_MESSAGE, SupportProtectedMessage(data));
        }

        public bool Supports(ServerFeature feature)
        {
            // A missing key counts as unsupported, so this lookup never throws.
            return features.ContainsKey(feature) && features[feature];
        }

        public void EnableFeature(ServerFeature feature)
        {
            ModifyFeature(feature, true);
        }

        public void DisableFeature(ServerFeature feature)
        {
            ModifyFeature(feature, false);
        }

        public void ModifyFeature(ServerFeature feature, bool supports)
        {
            if (!features.ContainsKey(feature))
                features.Add(feature, supports);
            else
                features[feature] = supports;
        }

        public IList<ServerFeature> AllFeatures()
        {
            // Returns a copy of the keys, so a caller changing the list does not touch this
            // object.
            return new List<ServerFeature>(features.Keys);
        }

        private static bool SupportProtectedMessage(NORSALIOServerData data)
        {
            // Both conditions are needed: for example, a Regular message type on a site whose
            // SecureSite is false yields false.
            return data.SecureMessageType == NORSALIOSecureMessageType.Regular && data.SecureSite;
        }

        public override int GetHashCode()
        {
            return (features != null ? features.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            ServerFeatures that = obj as ServerFeatures;
            if (that == null)
                return false;
            if (!Common.CollectionUtils.Are.Equal(features, that.features))
                return false;
            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Supported features:");
            foreach (ServerFeature feature in features.Keys)
            {
                sb.Append(" ").Append(Enum.GetName(typeof(ServerFeature), feature));
                // Appends the flag as True or False, e.g. " PROTECTED_MESSAGE:False" for a server
                // without protected messages.
                sb.Append(":").Append(features[feature]);
            }
            return sb.ToString();
        }
	}

}
