/*
 * Action whose execution only asks the injected ITMStarter to show its explorer.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using NORSALIO.Common.GUI;

	
	public class ShowExplorer: BaseAction
	{
		private ITMStarter				tmStarter;
		
		public ShowExplorer(ITMStarter tmStarter)
		{
			this.tmStarter = tmStarter;
		}
		
		protected override void ExecuteAction()
		{
			tmStarter.ShowExplorer();
		}
	}
}
