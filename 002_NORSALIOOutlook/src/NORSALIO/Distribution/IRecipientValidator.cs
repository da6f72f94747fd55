/*
 * A recipients visitor that collects overlong emails and unresolved recipients, and records
 * whether any To recipient was found.
 */
using System.Collections.Generic;
using NORSALIO.Outlook.Common;

namespace NORSALIO.Distribution
{
	public interface IRecipientValidator : IRecipientsVisitor
	{
		List<string> TooLongEmails
		{
			get;
		}

		bool ToRecipientsFound
		{
			get;
		}

		List<string> NotResolvedRecipients
		{
			get;
		}
	}
}
