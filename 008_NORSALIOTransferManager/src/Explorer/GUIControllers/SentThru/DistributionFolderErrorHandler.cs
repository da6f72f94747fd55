/*
 * Sends each error from a distribution operation to a handler chosen by the exception's type. Init
 * must run before HandlerError: it stores the preview pane and registers handlers in a fixed
 * order. Handler picks the first entry whose type is assignable from the error's runtime type, so
 * specific types must come before the types they derive from, with Exception last as a catch-all.
 * Handlers show messages, pass server changes to IServerChangeHandler, and update the preview pane
 * when the failed distribution is the one on display.
 */
using System;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions.ServerExceptions;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using System.Collections.Generic;
using NORSALIO.WS.Exceptions;
using NORSALIO.TransferManager.Distribution;
using System.Net;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
  public class DistributionFolderErrorHandler : IDistributionFolderErrorHandler
  {
    private const string DISTRO_NOT_AVAILABLE =
      "The following distribution is no longer available on the Thru server:\n" +
      "   -- \"{0}\"\n" +
      "This distribution may have been deleted in a concurrent session.";

    private const string SELECTED_DISTRO_NOT_AVAILABLE =
      "Selected distribution is no longer available on the Thru server.\n" +
      "This distribution may have been deleted in a concurrent session.";

    private const string ERROR_LOADING_DISTRO =
      "Error loading distribution details from the Thru server.";

    private const string SERVER_CHANGED =
      "Thru Ticket authentication server has been reconfigured\n" +
      "to work with another Thru server.\n\n" +
      "Distribution list will now be re-loaded.\n\n" +
      "Please contact your administrator for more information.";

    private IUserMessage userMessage;
    private IServerChangeHandler serverChangeHandler;
    private IPreviewPaneUpdate previewPane;
    /// <summary>
    /// A list rather than a dictionary, because matching follows inheritance and registration
    /// order.
    /// </summary>
    private List<Pair<Type, Action<DistributionErrorArgs<ISentDistribution>>>> handlers;

    public DistributionFolderErrorHandler(IUserMessage userMessage,
        IServerChangeHandler serverChangeHandler)
    {
      this.userMessage = userMessage;
      this.serverChangeHandler = serverChangeHandler;
      this.handlers = new List<Pair<Type, Action<DistributionErrorArgs<ISentDistribution>>>>();
    }

    /// <summary>
    /// Calling Init twice appends a second set of entries, but the first set still matches first.
    /// </summary>
    public void Init(IPreviewPaneUpdate previewPaneUpdate)
    {
      previewPane = previewPaneUpdate;

      RegisterHandler<UserNotLoggedInException>(DoNothing);
      RegisterHandler<ServerChangedException>(ServerChanged);
      RegisterHandler<WebException>(WebError);
      RegisterHandler<DistributionNotExistsServerException>(DistributionDeleted);
      RegisterHandler<BaseServerException>(ServerError);
      // Registered last so that it only catches errors not matched by an earlier entry.
      RegisterHandler<Exception>(CatchAll);
    }

    private void RegisterHandler<ErrorType>(
        Action<DistributionErrorArgs<ISentDistribution>> handler)
        where ErrorType : Exception
    {
      handlers.Add(New.Pair(typeof(ErrorType), handler));
    }

    public void HandlerError(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      // The chosen handler runs at once. Before Init the list is empty, so the fallback delegate
      // runs and throws ApplicationException.
      Handler(errorArgs)(errorArgs);
    }

    private Action<DistributionErrorArgs<ISentDistribution>> Handler(
        DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      Exception e = errorArgs.Error;
      foreach (Pair<Type, Action<DistributionErrorArgs<ISentDistribution>>> pair
          in handlers)
      {
        if (pair.First.IsAssignableFrom(e.GetType()))
        {
          return pair.Second;
        }
      }
      // Reached only when no entry matches; once Init has registered Exception, every error
      // matches an entry.
      return delegate { throw new ApplicationException("Error handler not found."); };
    }

    /// <summary>
    /// UserNotLoggedInException errors are ignored without any message.
    /// </summary>
    private static void DoNothing(DistributionErrorArgs<ISentDistribution> unused)
    {
    }

    private void ServerChanged(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      Show.Error(SERVER_CHANGED);
      // The cast holds because this handler is registered only for ServerChangedException.
      serverChangeHandler.HandleServerChange((ServerChangedException)errorArgs.Error);
    }

    private void WebError(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      LoadingError(errorArgs);
    }

    private void DistributionDeleted(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      // Chooses a message without a subject when the deleted distribution is the one shown in the
      // preview pane.
      if (previewPane.DisplayedDistribution.Equals(errorArgs.Distro))
      {
        Show.Error(string.Format(SELECTED_DISTRO_NOT_AVAILABLE));
      }
      else
      {
        Show.Error(string.Format(DISTRO_NOT_AVAILABLE, errorArgs.Distro.Subject));
      }
    }

    private void ServerError(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      LoadingError(errorArgs);
    }

    private void LoadingError(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      // REFRESH failures get the loading message; every other operation gets a generic one.
      if (errorArgs.Operation == DistributionOperations.REFRESH)
      {
        Show.Error(ERROR_LOADING_DISTRO, errorArgs.Error);
      }
      else
      {
        Show.Error("The requested operation could not be performed.", errorArgs.Error);
      }

      if (previewPane.DisplayedDistribution.Equals(errorArgs.Distro))
      {
        // Whatever the original operation was, the preview pane receives the error as a REFRESH
        // error for the distribution it is showing.
        previewPane.Show(new DistributionErrorArgs<ISentDistribution>(
            DistributionOperations.REFRESH, errorArgs.Distro, errorArgs.Error));
      }
    }

    private void CatchAll(DistributionErrorArgs<ISentDistribution> errorArgs)
    {
      // Unlike the other handlers, this one reports through the injected IUserMessage instead of
      // the static Show.
      userMessage.ShowError(errorArgs.Error);
    }
  }
}
