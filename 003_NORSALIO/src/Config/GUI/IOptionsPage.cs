/*
 * An options page wraps one TabPage of a given OptionsPageKind and is handed the shared
 * IOptionsChanges; it loads from a ConfigInfo, then validates and saves back into it, taking the
 * dirty page list and collecting Control/string error pairs in errorList, while OptionsChange
 * reports edits and Priority gives an int rank.
 */
using System.Windows.Forms;
using log4net;
using NORSALIO.Common.CollectionUtils;
using System.Collections.Generic;
using System;

namespace NORSALIO.Config.GUI
{
	public interface IOptionsPage
	{
		OptionsPageKind Kind { get; }
		TabPage Page { get; }
		IOptionsChanges Changes { set; }
		void LoadInfo(ConfigInfo info);
		bool ValidateAndSaveInfo(ConfigInfo info, List<OptionsPageKind> dirtyPages, IList<Pair<Control, string>> errorList);
		int Priority { get; }
		event Action<IOptionsPage> OptionsChange;
	}

	public enum OptionsPageKind
	{
		UNDEFINED,
		CONNECTION,
		SENTTHRUFOLDER,
		PROXY,
		DOWNLOAD,
		UPLOAD,
		DISTRIBUTION
	}
}
