/*
 * Opens the help page for one HelpChapters value.
 */
namespace NORSALIO.Common
{
    public interface IHelpUtil
    {
        void ShowHelpPage(HelpChapters chapter);
    }
}
