/*
 * Recipients visitor that also exposes what it gathered, as string lists keyed by an int.
 */
using System.Collections.Generic;

namespace NORSALIO.Outlook.Common
{
	public interface IRecipientsCollector: IRecipientsVisitor
	{
		Dictionary<int, IList<string>> Recipients { get; }
	}
}
