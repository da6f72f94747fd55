/*
 * Holds the metadata type number that marks an item's description.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	internal class MetadataInfo
	{
		public MetadataInfo()
		{
		}

		public static int DescriptionMetadataType = 2;
	}
}
