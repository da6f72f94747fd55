using System.Collections;
using System.Collections.Generic;

namespace NORSALIO.Common.GUI.Sorting
{
    /// <summary>
    /// Compares by several column comparers in turn, the first one that tells the items apart wins.
    /// </summary>
    public interface ICompositeComparer : IComparer
    {
        /// <summary>
        /// Returns the comparer already registered for the column, or null when this one was added.
        /// </summary>
        ITwoWayComparer AddComparer(int columnIndex, ITwoWayComparer comparer);
        ITwoWayComparer GetComparer(int columnIndex);
        void RemoveAll();
        Dictionary<int, ITwoWayComparer> Comparers { get; }
    }
}
