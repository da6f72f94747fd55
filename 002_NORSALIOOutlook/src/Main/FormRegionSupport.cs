using NORSALIO.Common;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.Platform;
using Microsoft.Office.Interop.Outlook;
using Outlook2007;
using Properties;

namespace NORSALIO.Outlook.Main
{
	/// <summary>
	/// The form-region callbacks of Outlook 2007. The manifests and icons come from the
	/// resources by region name (NewMessageRegion, EditMessageRegion, PrivateMessageRegion); the
	/// region's form comes from the processor of the item's window, which knows what the item
	/// shows (the private message region only where the server offers it).
	/// </summary>
	public class FormRegionSupport : _FormRegionStartup
	{
		private const string PRIVATE_MESSAGE_REGION = "PrivateMessageRegion";

		private IInspectorProcessorRegistry registry;

		public FormRegionSupport(IInspectorProcessorRegistry registry)
		{
			this.registry = registry;
		}

		public object GetFormRegionStorage(string FormRegionName, object Item, int LCID, OlFormRegionMode FormRegionMode, OlFormRegionSize FormRegionSize)
		{
			_MailItem item = Item as _MailItem;
			if (item == null) return null;
			Inspector inspector = item.GetInspector;
			using (Com.Object(inspector))
			{
				IRegions regions = registry.GetProcessor(inspector).Regions;
				if (regions == null) return null;
				return FormRegionName == PRIVATE_MESSAGE_REGION ? regions.GetProtectedMessageRegion() : regions.GetMessageRegion();
			}
		}

		public void BeforeFormRegionShow(FormRegion FormRegion)
		{
		}

		public object GetFormRegionManifest(string FormRegionName, int LCID)
		{
			return Resources.ResourceManager.GetString(FormRegionName + "Manifest", Resources.Culture);
		}

		public object GetFormRegionIcon(string FormRegionName, int LCID, OlFormRegionIcon Icon)
		{
			System.Drawing.Image image = FormRegionName == PRIVATE_MESSAGE_REGION ? (System.Drawing.Image)Resources.private_message_icon : Resources.new_message_icon;
			return image == null ? null : ImageHelper.GetIPictureDispFromPicture(image);
		}
	}
}
