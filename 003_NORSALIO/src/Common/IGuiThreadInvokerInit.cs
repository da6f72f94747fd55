/*
 * An ISynchronizeInvoke with an added Init step.
 */
using System.ComponentModel;

namespace NORSALIO.Common
{
    public interface IGuiThreadInvokerInit: ISynchronizeInvoke
    {
        void Init();
    }
}
