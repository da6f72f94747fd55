/*
 * Read-only details of one item for the properties dialog: description, type, the users involved,
 * size, folder flag and full path.
 */
using System;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	interface IDescriptionRetriever
	{
		string Description { get; }
		string Type { get; }
		string CurrentUser { get; }
		string CreatedByUser { get; }
		string ModifiedByUser { get; }
		long Size { get; }
		bool IsFolder { get; }
		string FullPath { get; }
	}
}
