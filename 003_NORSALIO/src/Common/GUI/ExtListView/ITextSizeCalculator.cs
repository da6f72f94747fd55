using System.Drawing;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// Measures text in one font, for column autosizing and for fitting messages.
    /// </summary>
    public interface ITextSizeCalculator
    {
        SizeF CalcTextSize(string str);
        SizeF CalcTextSize(string str, int width);
        SizeF CalcTextSize(string str, SizeF layoutArea, out int charsFilled, out int linesFilled);
    }
}
