/*
 * Adapts a model-entry comparer to TreeView nodes by comparing the IModelEntry stored in each
 * node's Tag. Sort order and order switching are delegated to the wrapped comparer.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using TreeNode = System.Windows.Forms.TreeNode;

namespace NORSALIO.Common.GUI.Sorting
{
	internal class TreeNodeComparer : ITwoWayComparer, IComparerControl
    {
        private IControlledComparer<IModelEntry> comparer;

        public TreeNodeComparer(IControlledComparer<IModelEntry> comparer)
        {
            this.comparer = comparer;
        }

        public SortOrder SortOrder {
            get { return comparer.SortOrder; } 
            set { comparer.SortOrder = value; }
        }

        public void SwitchOrder()
        {
            comparer.SwitchOrder();
        }

        public bool CanCompare(object x, object y)
        {
            return x is TreeNode && y is TreeNode;
        }

        public int Compare(object x, object y)
        {
            TreeNode xNode = (TreeNode) x;
            TreeNode yNode = (TreeNode) y;
            
            // There is no exception handling here: a Tag that is not an IModelEntry makes the cast
            // throw to the caller.
            return comparer.Compare((IModelEntry) xNode.Tag, (IModelEntry) yNode.Tag);
        }
	}
}
