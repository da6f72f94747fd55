/*
 * Groups action controls by browser action, so each action can later look up every control
 * registered for it. A list is created on an action's first registration, keeps insertion order
 * and accepts duplicates.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser
{
	public class BrowserControlsRegistry : IBrowserControlsRegistry
	{
		private Dictionary<BrowserActions, List<IActionControl>> classifiedControls;
		
		public BrowserControlsRegistry()
		{
			classifiedControls = new Dictionary<BrowserActions, List<IActionControl>>();
		}

		public void ClassifyControl(BrowserActions action, IActionControl control)
		{

			if(!classifiedControls.ContainsKey(action))
			{
				classifiedControls.Add(action, new List<IActionControl>());
			}
		
			List<IActionControl> controlsForAction = classifiedControls[action];
			controlsForAction.Add(control);
		}

		public IList<IActionControl> GetControlsForAction(BrowserActions action)
		{
			if(classifiedControls.ContainsKey(action))
			{
				// Returns the stored list itself, so changes made by the caller change the
				// registry.
				return classifiedControls[action];
			}

			// An unknown action gets a fresh empty list that is not stored, so adding to it
			// registers nothing.
			return new List<IActionControl>();
		}
	}
}
