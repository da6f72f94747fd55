/*
 * Names three installation states: none, single-user and multi-user.
 */
namespace NORSALIO.Controller
{
	public enum LotusInstallationType
	{
		NOT_INSTALLED, SINGLE_USER, MULTI_USER
	}
}
