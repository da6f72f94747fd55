/*
 * Lists five operations on a distribution: edit, refresh, delete, expire and update.
 */
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.WS;
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution
{
	public enum DistributionOperations
	{
		EDIT, REFRESH, DELETE, EXPIRE, UPDATE
	}
}
