/*
 * A user message that receives the Outlook Application through Init right after it is created.
 */
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;

namespace NORSALIO.Outlook.Common
{
	public interface IOutlookUserMessageInit : IUserMessage
	{
		void Init(Application app);
	}
}
