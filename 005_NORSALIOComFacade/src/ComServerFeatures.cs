using System;

using NORSALIO.WS;
using NORSALIO.WS.Features;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Answers feature questions of a COM client through the features provider. The server is
	/// given as a serialized server key, as the attachments processor hands it out.
	/// </summary>
	public class ComServerFeatures : IComServerFeatures {
		private readonly IFeaturesProvider provider;

		public ComServerFeatures(IFeaturesProvider provider) {
			this.provider = provider;
		}

		public bool GetFeature(string server, int featureCode, bool defaultValue) {
			if (!Enum.IsDefined(typeof(ServerFeature), featureCode)) return defaultValue;
			IServerKey key = ServerKeys.Deserialize(server);
			return provider.GetFeatures(key, true).Supports((ServerFeature)featureCode);
		}
	}
}
