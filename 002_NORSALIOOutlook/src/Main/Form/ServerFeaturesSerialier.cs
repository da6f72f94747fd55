/*
 * Turns ServerFeatures into Base64 text and back, using the shared serializer in
 * SerializationConfig. Deserialize returns ServerFeatures.Empty() in three cases: null or empty
 * input, text that is not valid Base64 (FormatException), and a stream the serializer rejects
 * (SerializationException). Any other exception reaches the caller.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Serialization;
using NORSALIO.WS.Features;
using Convert = System.Convert;

namespace NORSALIO.Outlook.Main.Form
{
    public class ServerFeaturesSerialier
    {
      /// <summary>
      /// The private constructor blocks instances, so the class is used only through its static
      /// methods.
      /// </summary>
      private ServerFeaturesSerialier()
      {
      }

      public static string Serialize(ServerFeatures features)
      {
        using (MemoryStream ms = new MemoryStream())
        {
          SerializationConfig.Serializer.Serialize(ms, features);
          return Convert.ToBase64String(ms.GetBuffer());
        }
      }
  
      public static ServerFeatures Deserialize(string serializedFeatures)
      {
        if (Is.NullOrEmpty(serializedFeatures)) return ServerFeatures.Empty();

        try
        {
          using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(serializedFeatures)))
          {
            return (ServerFeatures)SerializationConfig.Serializer.Deserialize(ms);
          }
        }
        catch (FormatException)
        {
          return ServerFeatures.Empty();
        }
        catch (SerializationException)
        {
          return ServerFeatures.Empty();
        }
      }
    }
}
