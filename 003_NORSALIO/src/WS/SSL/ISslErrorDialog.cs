using System.Windows.Forms;

namespace NORSALIO.WS.SSL
{
    /// <summary>
    /// Summary description for ISslErrorDialog.
    /// </summary>
    public interface ISslErrorDialog
    {
        /// <summary>
        /// The result reports whether the user accepts the flagged certificate.
        /// </summary>
        DialogResult ShowDialog( CertificateProblem cp );
    }
}
