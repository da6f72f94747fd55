/*
 * Keeps a Ctrl+F keyboard hook in step with the action's enabled state. The hook is installed
 * while the action is disabled, and uninstalled while it is enabled or when the explorer
 * deactivates. Executing the action does nothing.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using Microsoft.Office.Interop.Outlook;
	using NORSALIO.Common;
	using NORSALIO.Outlook.Common.Hook;
	using NORSALIO.Outlook.Main.Config;


	public class StandardForward: BaseExplorerAction
	{
		private readonly IKeyboardHook hook;
		
		public StandardForward(IKeyboardHookFactory hookFactory, IConfigurationManager model): base(true)
		{
			if (model.DebugParamEnabled(NORSALIO.Outlook.Main.Config.DebugParams.DisableHooks))
				hook = new DummyHook();
			else
				hook = hookFactory.Create();
			hook.AddFilter(new KeyStroke("Ctrl+F"));
		}

		protected override void		OnActivate(IExplorerProcessor explorer)
		{
			UpdateHook();
		}

		protected override void		OnDeactivate(IExplorerProcessor explorer)
		{
			hook.Uninstall();
		}
				
		protected override void		OnSelectionChanged(IExplorerProcessor explorer, NORSALIO.Outlook.Main.ExplorerSelection selection)
		{
			// Outside the Outbox the action is disabled whenever a THRU item is selected, so
			// selecting one installs the hook; in the Outbox the action stays enabled.
			if (!explorer.OutboxSelected)
				Enabled = !selection.THRUItemSelected;
			else
				Enabled = true;
			UpdateHook();
		}
		
		private void	UpdateHook()
		{
			if (Enabled)
				hook.Uninstall();
			else
				hook.Install();
		}
		
		protected override void		ExecuteAction(IExplorerProcessor explorer)
		{ }
	}
}
