/*
 * Plain data describing one list view column, turned into an ExtColumnHeader by
 * ExtListViewUtil.CreateColumn.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.ExtListView
{
    public class LvColumnDescription
    {
        public string Text;
        public string TooltipText;
        public HorizontalAlignment Align;
        /// <summary>
        /// Kept as a float and rounded to whole pixels by CreateColumn.
        /// </summary>
        public float Width;
        /// <summary>
        /// Fields not set by a constructor keep these defaults: unlocked, icon index -1 and MinSize
        /// 0.
        /// </summary>
        public bool LockSize = false;
        public int IconIndex = -1;
        public int MinSize = 0;

        public LvColumnDescription(string text, string tooltipText, HorizontalAlignment align, float width)
        {
            Text = text;
            TooltipText = tooltipText;
            Align = align;
            Width = width;
        }

        public LvColumnDescription(string text, string tooltipText, HorizontalAlignment align, float width, bool lockSize, int iconIndex)
        {
            Text = text;
            TooltipText = tooltipText;
            Align = align;
            Width = width;
            LockSize = lockSize;
            IconIndex = iconIndex;
        }

        /// <summary>
        /// Unlike the other overloads, this one takes an int width, widened to float, and also sets
        /// MinSize.
        /// </summary>
        public LvColumnDescription(string text, string tooltipText, HorizontalAlignment align, int width, bool lockSize, int iconIndex, int minSize)
        {
            Text = text;
            TooltipText = tooltipText;
            Align = align;
            Width = width;
            LockSize = lockSize;
            IconIndex = iconIndex;
            MinSize = minSize;
        }

    }
}
