using System.Drawing;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.Utils;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Represents an item in specified control that can be partially converted to ListViewItem, TreeNode 
    /// </summary>
    public interface IControlItem
    {        
        string Text { get; set; }        
        /// <summary>
        /// Typed as object because the summary allows a ListViewItem or a TreeNode underneath.
        /// </summary>
        object UnderlyingItem { get; }
        IModelEntry ModelEntry { get; }
        string ToolTipText { get; set; }
        Color ForeColor { get; set; }
        int ImageIndex { get; set; }
        int SelectedImageIndex { get; set; }
    }
}
