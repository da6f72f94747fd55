/*
 * Sorts action containers into two groups keyed by a private enum: actions switched on once the
 * first data arrives, and actions switched on after each model update. Enable requests and
 * keyboard shortcuts are passed on to every registered container. The constructor creates an empty
 * list for each enum value, so lookups by group never miss a key. Registration only appends, so a
 * container registered twice receives every call twice.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using NORSALIO.Common.GUI.Actions;

namespace NORSALIO.Browser.Controller
{
	public class BrowserActionsPolicy : IActionsContainer, IShortcutListener
	{
		private enum ActionsGroup
		{
			FIRST_DATA_LOADED,
			DATA_LOADED
		}

		private Dictionary<ActionsGroup, List<IActionsContainer>> containers = new Dictionary<ActionsGroup, List<IActionsContainer>>();
		
		public BrowserActionsPolicy()
		{
			ForeachGroup(group =>
			             	{
			             		containers.Add(group, new List<IActionsContainer>());
			             	});
		}

		public void RegFirstDataLoadedActions(IActionsContainer actionsContainer)
		{
			RegActions(ActionsGroup.FIRST_DATA_LOADED, actionsContainer);
		}
		
		public void RegDataLoadedActions(IActionsContainer actionsContainer)
		{
			RegActions(ActionsGroup.DATA_LOADED, actionsContainer);
		}
		
		public void EnableFirstDataLoadedActions(bool status)
		{
			EnableActions(ActionsGroup.FIRST_DATA_LOADED, status);
		}

		public void EnableDataLoadedActions(bool status)
		{
			EnableActions(ActionsGroup.DATA_LOADED, status);
		}
		
		public void EnableActions(bool enable)
		{
			ForeachGroup(group => EnableActions(group, enable));
		}
		
		public void AcceptShortcut(KeyEventArgs args)
		{
			ForeachGroup(obj =>
			             	containers[obj].ForEach(
			             		container =>
			             		{
			             			container.AcceptShortcut(args);
			             		}));
		}
		
		
		private void RegActions(ActionsGroup actionsGroup, IActionsContainer container)
		{
			containers[actionsGroup].Add(container);
		}
		
		private void EnableActions(ActionsGroup group, bool status)
		{
			containers[group].ForEach(
				obj => obj.EnableActions(status));
		}
		
		private void ForeachGroup(Action<ActionsGroup> action)
		{
			// Enum.GetValues returns values in ascending order, so FIRST_DATA_LOADED containers
			// are always visited before DATA_LOADED ones, both for enabling and for shortcuts.
			foreach(Enum enumValue in Enum.GetValues(typeof(ActionsGroup)))
			{
				action.Invoke((ActionsGroup)enumValue);
			}
		}
	}
}
