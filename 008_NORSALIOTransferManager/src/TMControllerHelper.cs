/*
 * Builds and shows the confirmation asked before closing while downloads, uploads or distributions
 * are still active, and returns whether closing may go ahead.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using System.Windows.Forms;

namespace NORSALIO.TransferManager
{
	class TMControllerHelper
	{
		/// <summary>
		/// Returns true with no dialog when all three counts are zero; otherwise only a Yes answer
		/// to the dialog returns true.
		/// </summary>
		public static bool ConfirmClose(int activeDistributions, int activeDownloads, int activeUploads)
		{
			// Placeholder {0} takes the list of active kinds, {1} the sentence saying what closing
			// will do to them.
			const string MESSAGE = "There are active {0}.\r\n" +
							 "If you close Transfer Manager, {1}.\r\n\r\n" +
							 "Are you sure you want to close Transfer Manager?";

			if (activeUploads == 0 && activeDownloads == 0 && activeDistributions == 0) return true;

			// Each kind with no activity becomes null here, and the later null-or-empty checks
			// rely on that.
			string downloads = activeDownloads > 0 ? "downloads" : null;
			string uploads = activeUploads > 0 ? "uploads" : null;
			string distributions = activeDistributions > 0 ? "pending distributions" : null;

			string alertNames = NORSALIO.Common.StringUtils.Smart.Join(new List<string>(new string[] { downloads, uploads, distributions }), " and ");

			string downDesc = downloads != null ? "the " + downloads : null;
			string upDesc = uploads != null ? "the " + uploads : null;

			// With downloads active and uploads idle, the list holds "the downloads" and null; the
			// text passed on depends on how the Join helper treats that null entry.
			string uploadAndDown = NORSALIO.Common.StringUtils.Smart.Join(new List<string>(new string[] { downDesc, upDesc }), " and ");

			// These appends build the consequence clause; with "the downloads" from the Join and
			// pending distributions it becomes "the downloads will be interrupted and distribution
			// sending will be canceled".
			if (!NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(uploadAndDown)) uploadAndDown += " will be interrupted";
			if (!NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(uploadAndDown) && !NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(distributions)) uploadAndDown += " and ";
			if (!NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(distributions)) uploadAndDown += "distribution sending will be canceled";

			// Show.Confirm returns a DialogResult; anything other than Yes, including No, means
			// the form stays open.
			DialogResult res = Show.Confirm(string.Format(MESSAGE, alertNames, uploadAndDown));

			return res == DialogResult.Yes;
		}
	}
}
