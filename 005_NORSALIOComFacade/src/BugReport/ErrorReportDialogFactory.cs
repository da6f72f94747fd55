/*
 * Creates error report dialogs by asking the service locator for one on each call, so the locator
 * decides whether instances are new.
 */
using NORSALIO.Framework;

namespace NORSALIO.ComFacade.BugReport
{
    public class ErrorReportDialogFactory:IErrorReportDialogFactory
    {
        private readonly IServiceLocator locator;

        public ErrorReportDialogFactory(IServiceLocator locator)
        {
            this.locator = locator;
        }

        public IErrorReportDialog CreateDialog()
        {
            return locator.GetObject<IErrorReportDialog>();
        }
    }
}
