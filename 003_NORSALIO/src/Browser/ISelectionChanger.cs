using NORSALIO.Browser.Model;

namespace NORSALIO.Browser
{
    /// <summary>
    /// Interface for adding specified entry to the selection
    /// </summary>
    public interface ISelectionChanger
    {
        /// <summary>
        /// ISelectionListener.AddToSelection raises requests of this same shape.
        /// </summary>
        void AddToSelection(IModelEntry entry);
    }
}
