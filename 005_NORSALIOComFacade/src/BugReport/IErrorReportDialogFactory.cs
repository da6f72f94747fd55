/*
 * Hands out error report dialogs through a single CreateDialog method.
 */
namespace NORSALIO.ComFacade.BugReport {
	public interface IErrorReportDialogFactory {
		IErrorReportDialog CreateDialog();
	}
}
