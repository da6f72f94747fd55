/*
 * COM interface for subscribing and unsubscribing listeners to distribution events.
 */
using System;
using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// COM-interface, that provides access to distribution posting events.
	/// </summary>
	[Guid("93B7A90E-8013-40b0-9607-625C9D1468A0")]
	public interface IDistributionNotifier {
		void Subscribe(IDistributionEventsListener listener);
		void Unsubscribe(IDistributionEventsListener listener);
		/// <summary>
		/// Each Test method raises the matching listener callback at once with the given values,
		/// without a real distribution behind it.
		/// </summary>
		void TestComplete(string distributionID);
		void TestFailed(string distributionID, string attachmentsProcessorId,
			string associatedFolderId);
		void TestDeleted(string distributionID);
		void TestCreateDistribution(string attachmentsProcessorId);
	}
}
