/*
 * Lets COM callers ask whether a server supports a numbered feature, with a caller-supplied
 * default.
 */
using System;
using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {
	[Guid("4C57963A-1C5D-4e06-BD2B-EB629D729EEC")]
	public interface IComServerFeatures {
		bool GetFeature(string server, int featureCode, bool defaultValue);
	}
}
