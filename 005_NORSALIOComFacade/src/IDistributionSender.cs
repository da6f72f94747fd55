/*
 * COM contract for sending and validating a distribution from plain strings, string arrays and an
 * untyped attachments object, each reporting success as a boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Responsible for sending distributions.
	/// </summary>
	[Guid("C251A467-EEDA-381D-B13E-EF9EE357D680")]
	public interface IDistributionSender {
		/// <summary>
		/// distId names the new distribution, expirationDate must be parsable as a date, and
		/// lotusAttachments is expected to be an object array or null.
		/// </summary>
		bool SendDistribution(string distId, string[] toRecipients, string[] ccRecipients,
			string[] bccRecipients, string subject, string message, bool messageContainedRegularAttachments,
			string privateMessage, bool notify, string password, string expirationDate,
			string serializedServerKey, string associatedFolderId, object lotusAttachments);
		bool ValidateDistribution(string[] toRecipients, string[] ccRecipients, string[] bccRecipients,
			string subject, string privateMessage, bool notify, string password, string expirationDate,
			string serializedServerKey, string associatedFolderId, object lotusAttachments);
		bool ValidateEmail(string email);
	}
}
