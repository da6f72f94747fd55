/*
 * Opens a help chapter's page in a browser, by way of HelpUrls and OpenBrowser.
 */
using NORSALIO.Common;



namespace NORSALIO.Common
{
  public class HelpUtil : IHelpUtil
  {
     #region IHelpUtil Members

     public void ShowHelpPage(HelpChapters chapter)
     {
        OpenBrowser.AtUrl(HelpUrls.GetUrl(chapter));
     }

     #endregion
  }
}
