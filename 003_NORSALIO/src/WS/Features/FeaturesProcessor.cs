/*
 * Helpers around server features. One copies the features a server supports onto an IFeatured
 * object; the other formats the error text used when a server cannot send private messages.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.WS.Features
{
    public class FeaturesProcessor
    {
        public static void UpdateProvidedFeatures(ServerFeatures serverFeatures, IFeatured featured)
        {
            // Each feature from AllFeatures is either enabled or disabled, so no feature on
            // featured is left untouched.
            foreach (ServerFeature feature in serverFeatures.AllFeatures())
            {
                if (serverFeatures.Supports(feature))
                    featured.EnableFeature(feature);
                else
                    featured.DisableFeature(feature);
            }
        }

        public static string NotSupportsProtectedMessage(IServerKey server)
        {
            string messageTemplate =
                    "Thru server at {0} no longer supports private messages.\r\n"
                  + "Please remove the private message from the distribution.\r\n\r\n"
                  + "Contact your administrator for more information.";

            return String.Format(messageTemplate, server);
        }
    }
}
