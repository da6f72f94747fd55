/*
 * Holds three folder actions behind read-only properties and disposes them together.
 */
using NORSALIO.Common.GUI;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class FolderActions : System.IDisposable
  {
    private readonly IAction expireNow;
    private readonly IAction refresh;
    private readonly IAction switchPreviewPane;

    public FolderActions(IAction expireNow, IAction refresh, IAction switchPreviewPane)
    {
      this.expireNow = expireNow;
      this.refresh = refresh;
      this.switchPreviewPane = switchPreviewPane;
    }

    public IAction ExpireNow
    {
      get { return expireNow; }
    }

    public IAction Refresh
    {
      get { return refresh; }
    }

    public IAction SwitchPreviewPane
    {
      get { return switchPreviewPane; }
    }

    public void Dispose()
    {
      // Dispose is called directly on each action, so each constructor argument must be non-null.
      expireNow.Dispose();
      refresh.Dispose();
      switchPreviewPane.Dispose();
    }
  }
}
