/*
 * Action whose execution only asks the injected ITMStarter to show its transfers.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using NORSALIO.Common.GUI;

	
	public class ShowTransfers: BaseAction
	{
		private ITMStarter				tmStarter;
		
		public ShowTransfers(ITMStarter tmStarter)
		{
			this.tmStarter = tmStarter;
		}
		
		protected override void ExecuteAction()
		{
			tmStarter.ShowTransfers();
		}
	}
}
