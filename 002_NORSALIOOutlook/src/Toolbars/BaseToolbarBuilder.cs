/*
 * Base for builders of Office command bars. It supplies factories for controls that copy existing
 * controls by id and for custom buttons. Buttons made through CreateButton are recorded in
 * createdButtons by type, and Dispose disposes every recorded list. Subclasses supply BuildToolbar
 * and DoDispose.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars {

	public abstract class BaseToolbarBuilder :	IToolbarBuilder, IDisposable {

		/// <summary>
		/// Shared with each creator returned by CreateButton, grouped by button type.
		/// </summary>
		Dictionary<ThruButtonType, List<IOLButton>> createdButtons =
			new Dictionary<ThruButtonType, List<IOLButton>>();

		private IButtonsHelper buttonsHelper;

		public abstract CommandBar BuildToolbar(CommandBars bars);

		protected abstract void DoDispose();
	
		public BaseToolbarBuilder(IButtonsHelper buttonsHelper) {
			this.buttonsHelper = buttonsHelper;
		}

		public Dictionary<ThruButtonType, List<IOLButton>> CreatedButtons {
			get { return createdButtons; }
		}

		/// <summary>
		/// The overloads differ only in the control type given to ToolbarControlCopier. This form
		/// passes none.
		/// </summary>
		public static IControlCreator CopyControl(int id) {
			return new ToolbarControlCopier(id);
		}

		public static IControlCreator CopyControl(int id, MsoControlType controlType) {
			return new ToolbarControlCopier(id, controlType);
		}

		public static IControlCreator CopyMenu(int id) {
			return new ToolbarControlCopier(id, MsoControlType.msoControlPopup);
		}

		public static IControlCreator CopyPopup(int id) {
			return new ToolbarControlCopier(id, MsoControlType.msoControlButtonPopup);
		}

		public static IControlCreator CopyComboBox(int id) {
			return new ToolbarControlCopier(id, MsoControlType.msoControlComboBox);
		}

		/// <summary>
		/// Each call returns a new creator bound to this builder's createdButtons and
		/// buttonsHelper.
		/// </summary>
		public IControlCreator CreateButton(ThruButtonType buttonType) {
			return new ToolbpelteRexCreator(buttonType, createdButtons, buttonsHelper);
		}

	  #region IDisposable Members

		public void Dispose() {
			Disposing.All(createdButtons.Values);
		}

	  #endregion
	}
}
