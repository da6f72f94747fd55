/*
 * Handles a RootFolderInaccessibleException during browsing and stops other handlers from
 * processing it. It reports the message, then cleans each THRU folder under the model root and
 * marks it as failed in the folders pane. It then moves browsing to the first file-system folder
 * under the root, if there is one, and refreshes the view when navigation completes. Errors of any
 * other type are ignored here.
 */
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common.Utils;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;


namespace NORSALIO.Attachment.ErrorHandler
{
    public class RootFolderInaccessibleHandler : BaseErrorHandler
    {
        private Browser.Model.IModelUpdate model;
        private IFoldersPaneView view;
        private Browser.IBrowser browser;

        public RootFolderInaccessibleHandler(Browser.Model.IModelUpdate model, IFoldersPaneView view, Browser.IBrowser browser):base(false)
        {
            this.model = model;
            this.view = view;
            this.browser = browser;
        }

        public override void HandleError(BrowsingErrorArgs args)
        {
            if (args.Error is RootFolderInaccessibleException)
            {
                args.StopProcessing = true;
                Error(args.Error.Message);
                foreach (IModelEntry entry in model.GetChildren(model.Root))
                {
                    TypeSwitch.On(entry).Case<THRUFolder>(thruFolder =>
                    {
                        model.Clean(thruFolder);
                        view.MarkError(thruFolder);
                        // The always-true predicate keeps every root child that Find.All returns
                        // for the FSFolder type. This lookup and the navigation after it run once
                        // for each THRU folder found.
                        List<FSFolder> folders = Common.CollectionUtils.Find.All<FSFolder, IModelEntry>(model.GetChildren(model.Root), c => { return true; });
                        if (folders.Count > 0)
                            browser.Navigate(folders[0], c => view.UpdateView());
                    });
                }
            }
        }
    }
}
