using System.Collections.Generic;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.Sorting
{
    /// <summary>
    /// Comparer whose sort order can be set or switched.
    /// </summary>
    public interface IControlledComparer<T> : IComparer<T>
    {
        SortOrder SortOrder { get; set; }
        void SwitchOrder();
    }
}
