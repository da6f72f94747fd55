/*
 * A byte-backed list of five help chapters, with GENERAL as zero.
 */
using System.Windows.Forms;


namespace NORSALIO.Common.Main
{
	public enum HelpChapters : byte
	{
		GENERAL,
		SENTTHRU,
		NEWEMAIL,
		EDITEMAIL,
		ATTACH
	}
}
