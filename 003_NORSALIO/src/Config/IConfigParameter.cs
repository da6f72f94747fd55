/*
 * An internal configuration parameter that loads itself when given an INI file and an app config
 * storage.
 */
using NORSALIO.Common;

namespace NORSALIO.Config
{
	interface IConfigParameter
	{
		void Load(IIniFile file, IAppConfigStorage storage);
	}
}
