/*
 * Copies which features a server supports onto a featured object, enabling or disabling each
 * feature the server lists. It also builds the message shown when the server no longer supports
 * private messages.
 */
using System;
using NORSALIO.Common;
using NORSALIO.WS.Features;



namespace NORSALIO.Common
{
    public class FeaturesProcessor
    {
        public static void UpdateProvidedFeatures (ServerFeatures serverFeatures, IFeatured featured)
        {
            foreach (ServerFeature feature in serverFeatures.AllFeatures())
            {
                if (serverFeatures.Supports(feature))
                    featured.EnableFeature(feature);
                else
                    featured.DisableFeature(feature);
            }
        }
        
        public static string NotSupportsProtectedMessage (NORSALIO.WS.IServerKey server)
        {
            string message = "Northwind server at {0} no longer supports private messages.\r\n\r\n" 
                    + "Please contact your administrator.";
            // The {0} slot is filled with the server key's ToString text.
            return String.Format(message, server);
        }
    }
}
