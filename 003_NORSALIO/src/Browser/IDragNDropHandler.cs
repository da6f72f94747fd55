using System.Windows.Forms;
using NORSALIO.Browser.Model;


namespace NORSALIO.Browser
{
    /// <summary>
    /// The methods follow the order of a drag: BeginDrag starts from a selection, ContinueDrag
    /// reports each position over an entry, and Drop ends it. The last two receive the WinForms
    /// DragEventArgs.
    /// </summary>
    public interface IDragNDropHandler
    {
        /// <summary>
        /// Obtains information about drag and drop from given selection
        /// </summary>
        /// <param name="selection">Current selection</param>
        /// <returns>Object which gives information about drag and drop</returns>
        DragNDropInfo BeginDrag (Selection selection);
        /// <summary>
        /// Obtains information about current drag and drop operation
        /// </summary>
        /// <param name="entry">Entry associated with current point (under mouse pointer, e.g.)</param>
        /// <param name="args">Current drag event arguments</param>
        /// <returns>Object which informs about what should happen on drop</returns>
        DragNDropInfo ContinueDrag (IModelEntry entry, DragEventArgs args);
        /// <summary>
        /// Performs the drop operation
        /// </summary>
        /// <param name="entry">Entry associated with current point (under mouse pointer, e.g.)</param>
        /// <param name="args">Current drag event arguments</param>
        void Drop (IModelEntry entry, DragEventArgs args);
    }
}
