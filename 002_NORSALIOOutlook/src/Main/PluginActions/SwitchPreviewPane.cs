/*
 * Toggles the preview pane: each execution flips a cached flag, saves it as the preview-pane
 * status, applies the configuration and passes the new value to the switcher.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using System;
	
	using NORSALIO.Common;
	using NORSALIO.Common.GUI;
	using NORSALIO.Outlook.Main.Config;
	using NORSALIO.Config;

	
	public class SwitchPreviewPane: BaseAction
	{
		private IConfigurationManager config;
		private Action<bool> switcher;
		private bool visible;
		
		
		public SwitchPreviewPane(IConfigurationManager config, Action<bool> switcher)
		{
			this.config 	= config;
			this.switcher 	= switcher;
			// Read once here; later changes to the stored status are not seen.
			visible 		= config.DistPreviewPaneStatus;
		}
		
		protected override void ExecuteAction()
		{
			visible = !visible;
			config.DistPreviewPaneStatus = visible;
			
			config.ApplyChanges();
			switcher(visible);
		}
	}
}
