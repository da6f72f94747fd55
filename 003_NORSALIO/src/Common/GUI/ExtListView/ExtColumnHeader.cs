/*
 * A column header that carries extra per-column settings: a size lock, minimum and maximum widths,
 * and tooltip text. It stores them as plain values and does no checks of its own.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.ExtListView
{
    public class ExtColumnHeader : ColumnHeader
    {
        /// <summary>
        /// Defaults of int.MaxValue and 0 leave the width unbounded until a caller sets them.
        /// </summary>
        private int maxSize = int.MaxValue;
        private int minSize = 0;
        /// <summary>
        /// ExtListView reads this when a header drag begins, and a locked column refuses the drag.
        /// </summary>
        private bool lockSize = false;

        private string toolTipText;

        public bool LockSize
        {
            get { return lockSize; }
            set { lockSize = value; }
        }

        public int MaxSize
        {
            get { return maxSize; }
            set { maxSize = value; }
        }

        public int MinSize
        {
            get { return minSize; }
            set { minSize = value; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; }
        }
    }
}
