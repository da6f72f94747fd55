/*
 * Base for trackers that keep a set of actions in step with the browser. The constructor
 * subscribes to selection and focus changes, and both events lead to the abstract UpdateActions.
 * Dispose removes both handlers.
 */
using System;
using System.Windows.Forms;

using NORSALIO.Common.GUI.Actions;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI;
using NORSALIO.Common;

namespace NORSALIO.Browser.Operations
{
public abstract class BrowserOperationTracker : IActionsContainer, IShortcutListener, IBrowserContextMenuFiller, IDisposable
{
	private ISelectionProvider provider;
	private Actions actions = new Actions();

	protected BrowserOperationTracker(ISelectionProvider provider)
	{
		this.provider = provider;
		provider.SelectionChanged += new Action<Selection> (SelectionChanged);
		provider.FocusedAreaChanged += new Action<FocusedArea>(FocusedAreaChanged);
	}

	protected abstract void UpdateActions(Selection selection);
	
	private void FocusedAreaChanged(FocusedArea area)
	{
		UpdateActions(provider.Selection);
	}

	private void SelectionChanged(Selection selection)
	{
		UpdateActions(selection);
	}

	protected Actions Actions
	{
		get { return actions; }
	}

	#region IActionsContainer members

	/// <summary>
	/// Enabling does not switch every action on. It recomputes each action from the current
	/// selection, so only the actions valid for that selection become enabled.
	/// </summary>
	public void EnableActions(bool enable)
	{
		if (enable)
		{
			UpdateActions(provider.Selection);
		}
		else
		{
			actions.EnableActions(false);
		}
	}

	public abstract void FillContextMenu(ContextMenuArgs args);
	
	public void AcceptShortcut(System.Windows.Forms.KeyEventArgs args) { actions.AcceptShortcut(args); }
	#endregion

	public void Dispose()
	{
		// Removing through a new delegate works because delegates compare equal when they share
		// the target and the method.
		provider.SelectionChanged -= new Action<Selection>(SelectionChanged);
		provider.FocusedAreaChanged -= new Action<FocusedArea>(FocusedAreaChanged);
	}
}

}
