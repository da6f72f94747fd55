/*
 * Measures strings with one fixed Graphics and Font for column autosizing, through three
 * Graphics.MeasureString overloads.
 */
using System;
using System.Drawing;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// Calculator of text size for listview's column autosizing
    /// </summary>
    public class TextSizeCalculator : ITextSizeCalculator
    {
        /// <summary>
        /// The Graphics and Font are held but never disposed here, so their owner must keep them
        /// alive while the calculator is used.
        /// </summary>
        private Graphics gr;
        private Font font;

        public TextSizeCalculator(Graphics gr, Font font)
        {
            this.gr = gr;
            this.font = font;
        }

        [Obsolete("Please do not use this method as it may hang when string does not fit graphics")]
        public SizeF CalcTextSize(string str)
        {
            return gr.MeasureString(str, this.font);
        }

        /// <summary>
        /// width limits the layout width, so longer text wraps and the returned height grows.
        /// </summary>
        public SizeF CalcTextSize(string str, int width)
        {
            return gr.MeasureString(str, this.font, width);
        }

        /// <summary>
        /// Also reports how many characters and lines fit in layoutArea, using the generic default
        /// string format.
        /// </summary>
        public SizeF CalcTextSize(string str, SizeF layoutArea, out int charsFilled, out int linesFilled)
        {
            return gr.MeasureString(str, font, layoutArea, StringFormat.GenericDefault, out charsFilled, out linesFilled);
        }

    }
}
