/*
 * Base class for actions tied to an explorer window. Init subscribes to selection, activate and
 * deactivate events. It then applies the current selection at once, so the enabled state is right
 * before any event fires. Executing passes the stored processor to the abstract overload, so Init
 * must come first. Dispose disables the action and unsubscribes only if Init finished.
 */
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public abstract class BaseExplorerAction : BaseAction, IExplorerAction
  {
    private IExplorerProcessor explorerProcessor;

    /// <summary>
    /// A derived class that uses the parameterless constructor starts disabled.
    /// </summary>
    protected BaseExplorerAction()
        : this(false)
    {
    }

    private bool initialized = false;

    protected BaseExplorerAction(bool enabled) : base(enabled)
    {
    }

    public void Init(IExplorerProcessor explorer)
    {
      explorerProcessor = explorer;
      explorerProcessor.SelectionChanged += OnSelectionChanged;
      explorerProcessor.Activate += OnActivate;
      explorerProcessor.Deactivate += OnDeactivate;
      OnSelectionChanged(explorerProcessor, explorerProcessor.Selection);
      // The flag is set last. If a subscription or the first selection check throws, DoDispose
      // skips the unsubscribe.
      initialized = true;
    }

    protected virtual void OnActivate(IExplorerProcessor explorer)
    {
    }

    protected virtual void OnDeactivate(IExplorerProcessor explorer)
    {
    }
    
    protected abstract void OnSelectionChanged(IExplorerProcessor explorer, ExplorerSelection selection);

    protected override void ExecuteAction()
    {
      ExecuteAction(explorerProcessor);
    }

    protected abstract void ExecuteAction(IExplorerProcessor explorer);

    protected override void DoDispose()
    {
      Enabled = false;

      if (initialized)
      {
        explorerProcessor.SelectionChanged -= OnSelectionChanged;
        explorerProcessor.Activate -= OnActivate;
        explorerProcessor.Deactivate -= OnDeactivate;
      }

      explorerProcessor = null;
    }
  }
}
