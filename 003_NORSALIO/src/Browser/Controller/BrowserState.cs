/*
 * Holds the two login states that IBrowserController.StateChanged reports.
 */
namespace NORSALIO.Browser.Controller
{
    public enum BrowserState
    {
        LOGGED_OUT,
        LOGGED_IN
    }
}
