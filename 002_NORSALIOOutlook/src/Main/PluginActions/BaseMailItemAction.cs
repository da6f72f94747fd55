/*
 * Base class for actions on one Outlook mail item. PerformAction is sealed and runs the subclass's
 * Action through safe.Call, so every subclass runs inside that wrapper.
 */
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.Outlook.Common;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public abstract class BaseMailItemAction : BaseArgAction<_MailItem>, IMailItemAction
  {
    private readonly ISafeCall safe;

    public BaseMailItemAction(ISafeCall safe)
    {
      this.safe = safe;
    }

    protected sealed override void PerformAction(_MailItem arg)
    {
      safe.Call<_MailItem>(Action, arg);
    }

    protected abstract void Action(_MailItem item);
  }
}
