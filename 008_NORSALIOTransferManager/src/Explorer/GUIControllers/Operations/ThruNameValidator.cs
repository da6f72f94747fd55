/*
 * Checks new names against a fixed list of nine forbidden characters and builds the message that
 * lists them for the user.
 */
using System.Diagnostics;
using System.Text;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    public class ThruNameValidator
    {
        private const string ILLEGAL_NEW_NAME_TEMPLATE =
            "{0} name should not contain any of the {1} characters.\r\n\r\nPlease correct the {2} name.";

        private static char[] illegalChars = new char[] {':', '<', '>', '|', '\"', '*', '?', '/', '\\'};

        public static string IllegalCharInNameMsg(IModelEntry toRename)
        {
            StringBuilder builder = new StringBuilder();
            // The list reads ':', '<', '>', '|', '"', '*', '?', '/', or '\'. Each character is
            // quoted, they are separated by commas, and "or " comes before the last one.
            for (int i = 0; i < illegalChars.Length; i++)
            {
                if (i == illegalChars.Length - 1)
                    builder.Append("or ").Append('\'').Append(illegalChars[i]).Append('\'');
                else
                    builder.Append('\'').Append(illegalChars[i]).Append("', ");
            }

            return string.Format(ILLEGAL_NEW_NAME_TEMPLATE, 
                                  FileFolderMessage.Format(toRename, true), builder.ToString(), FileFolderMessage.Format(toRename, false));
        }

        public static bool ContainsIllegalChars(string name)
        {
            // The assert acts only in debug builds. In release, a null name throws from IndexOf.
            Debug.Assert(name != null);

            foreach (char c in illegalChars)
            {
                if (name.IndexOf(c) != -1) return true;
            }

            return false;
        }
    }
}
