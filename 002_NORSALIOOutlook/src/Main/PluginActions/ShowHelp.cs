/*
 * Action that opens the help page for its HelpChapters argument through IHelpUtil; the argument
 * starts as GENERAL.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using NORSALIO.Common;
	using NORSALIO.Common.GUI.Actions;


	public class ShowHelp: BaseArgAction<HelpChapters>
	{
		private IHelpUtil				util;
		
		public ShowHelp(IHelpUtil util)
		{
			this.util = util;
			Arg = HelpChapters.GENERAL;
		}
		
		protected override void PerformAction(HelpChapters chapter)
		{
			util.ShowHelpPage(chapter);
		}
	}
}
