using System;

namespace NORSALIO.Browser
{
    /// <summary>
    /// A provider of current selection. Also contain an event
    /// which notifies about selection changes.
    /// </summary>    
    public interface ISelectionProvider {
        /// <summary>
        /// Each getter pairs with a change event. Read the getter to get the state before any
        /// change.
        /// </summary>
        event Action<FocusedArea> FocusedAreaChanged;
        FocusedArea FocusedArea { get; }
        event Action<Selection> SelectionChanged;
        Selection Selection { get; }
    }
}
