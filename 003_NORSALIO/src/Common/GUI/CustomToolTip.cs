/*
 * Wraps a WinForms ToolTip in balloon style. Its text can be set by control or by window handle,
 * and before it is set the text is wrapped so that each line fits MaximumWidth pixels as measured
 * in the status font. A handle that does not belong to a control is ignored.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Balloon tooltip over a whole control, given by the control or by its window handle; lines
    /// longer than MaximumWidth pixels are wrapped at spaces.
    /// </summary>
    public class CustomToolTip : IDisposable
    {
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// int.MaxValue means no wrapping happens until a width is set.
        /// </summary>
        private int maximumWidth = int.MaxValue;

        public CustomToolTip()
        {
            toolTip.IsBalloon = true;
        }

        public int MaximumWidth
        {
            get { return maximumWidth; }
            set { maximumWidth = value; }
        }

        public void SetBalloonText(Control control, string text)
        {
            // Hiding first keeps a balloon with the old text from staying on screen.
            toolTip.Hide(control);
            toolTip.SetToolTip(control, Wrap(text));
        }

        public void SetBalloonText(IntPtr handle, string text)
        {
            // FromChildHandle gives null for a handle with no control, and the call is then
            // ignored.
            Control control = Control.FromChildHandle(handle);
            if (control != null)
            {
                SetBalloonText(control, text);
            }
        }

        /// <summary>
        /// The control changed its size: a balloon shown for the old bounds is hidden.
        /// </summary>
        public void ControlResize(IntPtr handle)
        {
            Control control = Control.FromChildHandle(handle);
            if (control != null)
            {
                toolTip.Hide(control);
            }
        }

        /// <summary>
        /// Greedy wrap: each input line is split at spaces, and words are added while the measured
        /// width stays within maximumWidth. With a limit of 100, where "aa bb" measures 90 and "aa
        /// bb cc" measures 130, "aa bb cc" becomes "aa bb\ncc". A single word wider than the limit
        /// gets a line of its own and is not broken.
        /// </summary>
        private string Wrap(string text)
        {
            // A null or empty text is returned unchanged.
            if (string.IsNullOrEmpty(text)) return text;
            StringBuilder result = new StringBuilder();
            foreach (string line in text.Split('\n'))
            {
                StringBuilder current = new StringBuilder();
                foreach (string word in line.Split(' '))
                {
                    string candidate = current.Length == 0 ? word : current + " " + word;
                    if (current.Length > 0 && TextRenderer.MeasureText(candidate, SystemFonts.StatusFont).Width > maximumWidth)
                    {
                        result.Append(current).Append('\n');
                        current = new StringBuilder(word);
                    }
                    else
                    {
                        current = new StringBuilder(candidate);
                    }
                }
                result.Append(current).Append('\n');
            }
            // Removes the newline added after the last line, along with any blank lines at the end
            // of the input.
            return result.ToString().TrimEnd('\n');
        }

        public void Dispose()
        {
            toolTip.Dispose();
        }
    }
}
