/*
 * Holds the explorer window's actions and exposes each through a read-only property. Init connects
 * the four selection-driven actions to the explorer: reply, reply-all and forward THRU, plus the
 * standard forward. The other actions need no explorer. Dispose passes the actions from newMessage
 * through showHelp to Safe.Dispose.
 */
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class ExplorerActions : System.IDisposable
  {
    private readonly IAction newMessage;
    private readonly IExplorerAction replyTHRU;
    private readonly IExplorerAction replyAllTHRU;
    private readonly IExplorerAction forwardTHRU;
    private readonly IAction showExplorer;
    private readonly IAction showTransfers;
    private readonly IArgAction<HelpChapters> showHelp;
    private readonly IExplorerAction standardForward;

    public ExplorerActions(
      IAction newMessage, 
      IExplorerAction replyTHRU,
      IExplorerAction replyAllTHRU,
      IExplorerAction forwardTHRU,
      IAction showExplorer,
      IAction showTransfers,
      IArgAction<HelpChapters> showHelp,
      IExplorerAction standardForward)
    {
      this.newMessage = newMessage;
      this.replyTHRU = replyTHRU;
      this.replyAllTHRU = replyAllTHRU;
      this.forwardTHRU = forwardTHRU;
      this.showExplorer = showExplorer;
      this.showTransfers = showTransfers;
      this.showHelp = showHelp;
      this.standardForward = standardForward;
    }

    /// <summary>
    /// Each IExplorerAction gets the explorer here, and only then can it follow the selection.
    /// </summary>
    public void Init(IExplorerProcessor explorer)
    {
      replyTHRU.Init(explorer);
      replyAllTHRU.Init(explorer);
      forwardTHRU.Init(explorer);
      standardForward.Init(explorer);
    }

    public IAction NewMessage
    {
      get { return newMessage; }
    }

    /// <summary>
    /// The explorer actions are exposed as plain IAction, except StandardForward, which keeps its
    /// IExplorerAction type.
    /// </summary>
    public IAction ReplyTHRU
    {
      get { return replyTHRU; }
    }

    public IAction ReplyAllTHRU
    {
      get { return replyAllTHRU; }
    }

    public IAction ForwardTHRU
    {
      get { return forwardTHRU; }
    }

    public IAction ShowExplorer
    {
      get { return showExplorer; }
    }

    public IAction ShowTransfers
    {
      get { return showTransfers; }
    }

    public IArgAction<HelpChapters> ShowHelp
    {
      get { return showHelp; }
    }

    public IExplorerAction StandardForward
    {
      get { return standardForward; }
    }

    public void Dispose()
    {
      // Safe.Dispose is used for each action in turn.
      Safe.Dispose(newMessage);
      Safe.Dispose(replyTHRU);
      Safe.Dispose(replyAllTHRU);
      Safe.Dispose(forwardTHRU);
      Safe.Dispose(showExplorer);
      Safe.Dispose(showTransfers);
      Safe.Dispose(showHelp);
    }
  }
}
