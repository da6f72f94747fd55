/*
 * Bundles a Windows Forms DialogResult with session data and connection parameters; all three are
 * set only in the constructor and exposed through getter-only properties.
 */
using System.Windows.Forms;

namespace NORSALIO.WS.Login
{
    public class LoginDialogResult
    {
        DialogResult result;
        NORSALIOSessionData data;
        IConnectionParameters cp;

        public DialogResult DialogResult { get { return result; } }
        public NORSALIOSessionData SessionData { get { return data; } }
        public IConnectionParameters ConnectionParameters { get { return cp; } }

        public LoginDialogResult(DialogResult result, NORSALIOSessionData data, IConnectionParameters cp)
        {
            this.result = result;
            this.data = data;
            this.cp = cp;
        }
    }
}
