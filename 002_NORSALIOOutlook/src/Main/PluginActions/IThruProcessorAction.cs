using NORSALIO.Common.GUI.Actions;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.Main.PluginActions
{
	/// <summary>
	/// An action of a THRU message window (send, attach, save and close); the window's processor
	/// is given as Arg.
	/// </summary>
	public interface IThruProcessorAction : IArgAction<ITHRUInspectorProcessor>
	{
	}
}
