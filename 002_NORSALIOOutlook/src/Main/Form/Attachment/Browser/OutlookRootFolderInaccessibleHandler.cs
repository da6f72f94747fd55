/*
 * Error handler for the attachment browser that acts only on RootFolderInaccessibleException. On
 * that error it stops further handling and reports the message. For each THRUFolder under the
 * model root it calls model.Clean on it and marks it as failed in the folders pane. It then moves
 * the browser to the first FSFolder under the root, if there is one.
 */
using System.Collections.Generic;
using NORSALIO.Browser;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main.Form.Attachment.Browser
{
    public class OutlookRootFolderInaccessibleHandler : BaseErrorHandler
    {
        private IModelUpdate model;
        private IFoldersPaneView view;
        private IBrowser browser;

        public OutlookRootFolderInaccessibleHandler(IModelUpdate model, IFoldersPaneView view, IBrowser browser) :
            base(false)
        {
            this.model = model;
            this.view = view;
            this.browser = browser;
        }

        public override void HandleError(BrowsingErrorArgs args)
        {
            // Any other error is left untouched, with StopProcessing unchanged.
            if (args.Error is RootFolderInaccessibleException)
            {
                args.StopProcessing = true;
                Error(args.Error.Message);
                IList<IModelEntry> children = model.GetChildren(model.Root);
                foreach (IModelEntry child in children)
                {
                    TypeSwitch.On(child)
                        .Case<THRUFolder>(thruFolder =>
                                              {
                                                  model.Clean(thruFolder);
                                                  view.MarkError(thruFolder);
                                                  // Find.All with an always-true predicate keeps just
                                                  // the children that are FSFolder; this lookup and
                                                  // the jump to the first one run once per THRUFolder
                                                  // found.
                                                  List<FSFolder> locals =
                                                      Find.All<FSFolder, IModelEntry>(
                                                          model.GetChildren(model.Root),
                                                          delegate(FSFolder a) { return true; });
                                                  if (locals.Count > 0)
                                                  {
                                                      model.CurrentFolder = locals[0];
                                                      browser.Refresh(locals[0]);
                                                  }
                                              });
                }
            }
        }
    }
}
