using System;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser
{
    /// <summary>
    /// Interface for objects which change selection in reaction on 'set_Selection' call
    /// and send requests to add specified entry to selection
    /// </summary>
    public interface ISelectionListener {
        /// <summary>
        /// Setters only: listeners are given state and cannot be asked for it.
        /// </summary>
        FocusedArea FocusedArea { set; }
        Selection Selection { set; }
        event Action<IModelEntry> AddToSelection;
    }
}
