/*
 * Represents one keyboard shortcut as a key code plus Ctrl, Alt and Shift flags. It can be built
 * from a Keys value, from key event args, or from text such as "Ctrl+Shift+F5". The text is split
 * on '+' into up to four trimmed, upper-cased tokens. Modifier tokens set flags, and any other
 * token becomes a key code through letter, digit, name-table and F-key rules. Equals, GetHashCode
 * and IsMatch compare all four fields, but IsMatch treats a stroke with no key as matching
 * anything.
 */
using System;
using System.Collections;
using System.Windows.Forms;



namespace NORSALIO.Common
{
	/// <summary>
	/// Represents a key stroke.
	/// </summary>
    public class KeyStroke
    {
        private readonly Keys keyCode;
        private readonly bool ctrl;
        private readonly bool alt;
        private readonly bool shift;
        public Keys KeyCode { get { return keyCode; } }
        public bool Ctrl { get { return ctrl; } }
        public bool Alt { get { return alt; } }
        public bool Shift { get { return shift; } }

        /// <summary>
        /// Maps upper-cased key names and punctuation to key codes. Several spellings and shifted
        /// characters share one key, so "&lt;" and "," both give Oemcomma.
        /// </summary>
        private static readonly IDictionary keyMap;

        static KeyStroke()
        {
            keyMap = new Hashtable();
            keyMap.Add("DEL", Keys.Delete);
            keyMap.Add("DELETE", Keys.Delete);
            keyMap.Add("INS", Keys.Insert);
            keyMap.Add("INSERT", Keys.Insert);
            keyMap.Add("HOME", Keys.Home);
            keyMap.Add("END", Keys.End);
            keyMap.Add("PGUP", Keys.Prior);
            keyMap.Add("PAGEUP", Keys.Prior);
            keyMap.Add("PGDN", Keys.Next);
            keyMap.Add("PAGEDOWN", Keys.Next);
            keyMap.Add("UP", Keys.Up);
            keyMap.Add("DOWN", Keys.Down);
            keyMap.Add("LEFT", Keys.Left);
            keyMap.Add("RIGHT", Keys.Right);
            keyMap.Add("ESC", Keys.Escape);
            keyMap.Add("ESCAPE", Keys.Escape);
            keyMap.Add("BACK", Keys.Back);
            keyMap.Add("BACKSPACE", Keys.Back);
            keyMap.Add("SPACE", Keys.Space);
            keyMap.Add("ENTER", Keys.Enter);
            keyMap.Add("TAB", Keys.Tab);
            keyMap.Add("-", Keys.Subtract);
            keyMap.Add("'", Keys.OemQuotes);
            keyMap.Add("\\", Keys.OemBackslash);
            keyMap.Add("|", Keys.OemPipe);
            keyMap.Add("/", Keys.Divide);
            keyMap.Add(",", Keys.Oemcomma);
            keyMap.Add("<", Keys.Oemcomma);
            keyMap.Add(".", Keys.OemPeriod);
            keyMap.Add(">", Keys.OemPeriod);
            keyMap.Add("?", Keys.OemQuestion);
            keyMap.Add("=", Keys.Oemplus);
            keyMap.Add("+", Keys.Oemplus);
            keyMap.Add("[", Keys.OemOpenBrackets);
            keyMap.Add("{", Keys.OemOpenBrackets);
            keyMap.Add("]", Keys.OemCloseBrackets);
            keyMap.Add("}", Keys.OemCloseBrackets);
            keyMap.Add("`", Keys.Oemtilde);
            keyMap.Add("~", Keys.Oemtilde);
            keyMap.Add(";", Keys.OemSemicolon);
        }
		/// <summary>
		/// Default constructor.
		/// </summary>
        public KeyStroke() : this(Keys.None, false, false, false) { }
		/// <summary>
		/// Normal key constructor.
		/// </summary>
		/// <param name="key">Keys.</param>
        public KeyStroke(Keys key) : this(key, false, false, false) { }

        /// <param name="shortcut">A text representation of the key stroke. Such as CTRL+A.</param>
        public KeyStroke(string shortcut) : this()
        {
            string input = shortcut;
            string[] tokens = Parse(input);
            // Parse leaves unused slots null, so the loop stops at the first null. If more than
            // one non-modifier token appears, the last one sets the key code, and an unknown token
            // gives Keys.None.
            for (int i = 0; i < tokens.Length && tokens[i] != null; i++)
            {
                string token = tokens[i];
                switch (token)
                {
                    // Parse has already trimmed and upper-cased the tokens, so "ctrl + a" also
                    // matches these cases.
                    case "CTRL": ctrl = true; break;
                    case "ALT": alt = true; break;
                    case "SHIFT": shift = true; break;
                    default: keyCode = KeyCodeFromString(tokens[i]); break;
                }
            }
        }

        public KeyStroke(Keys KeyCode, bool Ctrl, bool Alt, bool Shift)
        {
            keyCode = KeyCode;
            ctrl = Ctrl;
            alt = Alt;
            shift = Shift;
        }

        public static KeyStroke FromKeyEventArgs(KeyEventArgs args)
        {
            return new KeyStroke(args.KeyCode, args.Control, args.Alt, args.Shift);
        }

        /// <summary>
        /// Produces text such as "Ctrl+Shift+F5", using the enum name for the key. Some results,
        /// such as "Ctrl+Oemcomma", give Keys.None when fed back to the string constructor.
        /// </summary>
        public override string ToString()
        {
            string result = "";
            result += (ctrl ? ("Ctrl+") : "");
            result += (alt ? ("Alt+") : "");
            result += (shift ? ("Shift+") : "");
            return result + keyCode.ToString();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            if (this == obj)
            {
                result = true;
            }
            else
            {
                KeyStroke keyStrokeToTest = obj as KeyStroke;
                if (keyStrokeToTest != null)
                {
                    result =
                        (this.keyCode == keyStrokeToTest.keyCode) &&
                        (this.alt == keyStrokeToTest.alt) &&
                        (this.ctrl == keyStrokeToTest.ctrl) &&
                        (this.shift == keyStrokeToTest.shift);
                }
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Packs the fields into decimal places. Keys.A (65) with Ctrl and Shift gives 65*1000
            // + 100 + 1 = 65101, so equal strokes always hash alike.
            return (int)keyCode * 1000 +
                    (ctrl ? 1 : 0) * 100 +
                    (alt ? 1 : 0) * 10 +
                    (shift ? 1 : 0);
        }

        /// <summary>
        /// Used to determine if one keystroke matches another one.
        /// </summary>
        /// <param name="keystroke">The keystroke instance to check against.</param>
        /// <returns>True/False indicating a match.</returns>
        public bool IsMatch(KeyStroke keystroke)
        {
            // A stroke whose key code is None matches any keystroke, whatever its modifiers.
            if (keyCode == Keys.None)
                return true;

            return (
                        (keystroke.keyCode == keyCode) &&
                        (keystroke.ctrl == ctrl) &&
                        (keystroke.alt == alt) &&
                        (keystroke.shift == shift)
                        );
        }

        #region Private Static Helper Methods

        private static string[] Parse(string input)
        {
            string[] result = new string[4];
            // Keeps at most four '+'-separated parts. For "Ctrl+Alt+Shift+A+B", the slots hold
            // CTRL, ALT, SHIFT and A, and "B" is dropped; empty input leaves all four slots null.
            for (int i = 0; i < 4 && input.Length != 0; i++)
            {
                int index = input.IndexOf('+');
                if (index != -1)
                {
                    result[i] = input.Substring(0, index).Trim().ToUpper();
                    input = input.Substring(index + 1);
                }
                else
                {
                    result[i] = input.Trim().ToUpper();
                    input = "";
                }
            }
            return result;
        }

        private static Keys KeyCodeFromString(String token)
        {
            // Tries three rules in order: a single letter or digit, then the name table, then F
            // followed by digits. One-character punctuation reaches the name table because
            // IsLetterOrDigit rejects it, and anything else stays Keys.None.
            Keys result = Keys.None;
            if (token.Length == 1 && Char.IsLetterOrDigit(token[0]))
            {
                // check for single letter or digit
                char c = token[0];
                // The Keys values for A–Z and for 0–9 run in order, so "C" gives Keys.A + 2, which
                // is Keys.C. A single letter outside A–Z, such as "Ä", passes IsLetterOrDigit but
                // gives None.
                if (c >= 'A' && c <= 'Z')
                    result = (Keys)((int)Keys.A + (c - (int)'A'));
                else if (c >= '0' && c <= '9')
                    result = (Keys)((int)Keys.D0 + (c - (int)'0'));
                else
                    result = Keys.None;
            }
            else if (keyMap.Contains(token))
            {
                result = (Keys)keyMap[token];
            }
            else if (token.Length > 1 && token[0] == 'F' && Char.IsDigit(token[1]))
            {
                // check for F1 - F24 keys
                int n = Int16.Parse(token.Substring(1));
                // A token such as "F1X" makes Int16.Parse throw FormatException out of the
                // constructor. Numbers 1–24 map by offset, so "F12" gives Keys.F1 + 11 = Keys.F12,
                // and "F0" or "F30" give None.
                if (n > 0 && n <= 24)
                {
                    result = (Keys)((int)Keys.F1 + n - 1);
                }
                else result = Keys.None;
            }
            return result;
        }
        #endregion Private Static Helper Methods
    }
}
