using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.TransferManager.Distribution.Sorting
{
    /// <summary>
    /// ITwoWayComparerFactory - fabric of ITwoWayComparer.
    /// </summary>
    public interface ITwoWayComparerFactory
    {
        ///<summary>
        /// Returns ITwoWayComparer corresponding to specified column.
        ///</summary>
        ///<param name="columnIdx">index of column.</param>
        ///<returns>ITwoWayComparer instance.</returns>
        ITwoWayComparer CreateComparer(int columnIdx);
    }
}
