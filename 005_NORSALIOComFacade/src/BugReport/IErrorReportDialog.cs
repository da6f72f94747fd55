/*
 * Write-only properties and events let a caller fill an error report dialog, react to its email,
 * send and copy buttons, then show it with Display.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.ComFacade.BugReport {
	public interface IErrorReportDialog {
		string AlertText { set; }
		string ReportText { set; }
		string Title { set; }
		bool SendReportButtonVisible { set; }
		string CloseButtonCaption { set; }
		bool ReportInstructionVisible { set; }
		event NoArgsAction OpenEmailClient;
		event NoArgsAction SendReport;
		void Display();
		event NoArgsAction CopyReportText;
	}
}
