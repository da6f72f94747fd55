/*
 * Builds a temporary menu bar named menuName that mirrors chosen popups of the existing command
 * bars. SetupMenu stores pairs of popup id and control creators, usually made with MenuBarItem.
 * BuildToolbar then copies each found popup's caption into a new popup on the bar and fills that
 * popup with the creators' controls.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Common.CollectionUtils;

using Microsoft.Office.Core;
using NORSALIO.Common;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars {

	public class MainMenuBuilder : BaseToolbarBuilder {
		
		private string menuName;
		
		/// <summary>
		/// First is the id of an existing popup to mirror, and Second holds the creators whose
		/// controls fill its copy.
		/// </summary>
		private List<Pair<int, List<IControlCreator>>> menuDesc =
			new List<Pair<int, List<IControlCreator>>>();

		public MainMenuBuilder(IButtonsHelper buttonsHelper, string menuName)
			:base(buttonsHelper){
			this.menuName = menuName;
		}

		/// <summary>
		/// Replaces any earlier description rather than appending to it.
		/// </summary>
		public void SetupMenu(params Pair<int, List<IControlCreator>>[] menu) {
			menuDesc.Clear();
			menuDesc.AddRange(menu);
		}
		
		public Pair<int, List<IControlCreator>> MenuBarItem(int id, params IControlCreator[] creators) {
			return new Pair<int, List<IControlCreator>>(id,
				new List<IControlCreator>(creators));
		}
		
		#region ToolbarBuilder Members

		public override CommandBar BuildToolbar(CommandBars bars) {

			// The arguments are the name, top position, MenuBar true and Temporary true, so the
			// bar is a menu bar that Office does not keep between sessions.
			CommandBar bar = bars.Add(menuName, MsoBarPosition.msoBarTop, true, true);				

			foreach (Pair<int, List<IControlCreator>> pair in menuDesc) {
				// An id with no matching popup is skipped and adds nothing to the bar.
				CommandBarPopup popup = ToolbarControl.FindPopup(bars, pair.First);
				using(Com.Object(popup)) {
				if (popup != null) {

					// We add popup to IAM bar and should dispose it after (by using)

					CommandBarPopup p = ToolbarControl.AddPopup(bar);
					using(Com.Object(p)) {
						if (p != null) {
							p.Caption = popup.Caption;

							// We add controls to popup (Not to the bar!)

							CommandBar subItems = p.CommandBar;

							// We add controls to toolbar item's CommandBar property and should dispose it
							// the objects
							
							using(Com.Object(subItems))
								FillMenuItem(bars, subItems, pair.Second);
						}
					}
				}
				}
			}
			return bar;
		}

		/// <summary>
		/// Creators run in list order, so controls appear in that order.
		/// </summary>
		private static void FillMenuItem(CommandBars bars, CommandBar to, List<IControlCreator> creators) {
			foreach (IControlCreator creator in creators) {
				creator.CreateControl(bars, to);
			}
		}

		/// <summary>
		/// Disposes every creator in the current description.
		/// </summary>
		protected override void DoDispose() {
			foreach (Pair<int, List<IControlCreator>> pair in menuDesc) {
				foreach (IControlCreator creator in pair.Second) {
					creator.Dispose();
				}
			}
		}

		#endregion
	}
}
