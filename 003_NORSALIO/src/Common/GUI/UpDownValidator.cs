/*
 * Resets a NumericUpDown when its text is not a decimal in the current culture within Minimum to
 * Maximum, setting both Value and Text to the given default; valid text is left as typed.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.GUI {
    public static class UpDownValidator {
        public static void ValidateNumeric(NumericUpDown control, decimal defaultValue) {
            bool invalidContent = true;
            decimal value;
            if (decimal.TryParse(control.Text, out value)) {
                if (value >= control.Minimum && value <= control.Maximum) {
                    invalidContent = false;
                }
            }

            if (invalidContent) {
                control.Value = defaultValue;
                control.Text = defaultValue.ToString();
            }
        }
    }
}
