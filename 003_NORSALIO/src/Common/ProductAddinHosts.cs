/*
 * Lists three add-in host kinds; THRU_OUTLOOK is the default zero value.
 */
using System.Windows.Forms;

namespace NORSALIO.Common
{
	public enum ProductAddinHosts
	{
		THRU_OUTLOOK,
		THRU_LOTUS_NOTES,
		THRU_DESKTOP
	}
}
