/*
 * Reports the dirty options pages and applies changes only to the listed pages, returning a bool.
 */
using System.Collections.Generic;

namespace NORSALIO.Config.GUI
{
	public interface IOptionsChanges
	{
		List<OptionsPageKind> DirtyPages { get; }
		bool ApplyChanges(List<OptionsPageKind> onlyTo);
	}
}
