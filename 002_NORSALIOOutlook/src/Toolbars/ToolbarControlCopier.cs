using System.Reflection;
using Microsoft.Office.Core;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Copies a built-in control (found by id, and by type when one is given) to the bar being
	/// built. A control the host does not have is skipped.
	/// </summary>
	public class ToolbarControlCopier : IControlCreator
	{
		private static readonly Missing optional = Missing.Value;

		private int id;
		private object controlType = optional;
		private bool beginGroup = false;
		private bool disabled = false;

		public ToolbarControlCopier(int id)
		{
			this.id = id;
		}

		public ToolbarControlCopier(int id, MsoControlType controlType)
		{
			this.id = id;
			this.controlType = controlType;
		}

		public void CreateControl(CommandBars bars, CommandBar to)
		{
			CommandBarControl original = bars.FindControl(controlType, id, optional, optional);
			if (original == null) return;
			using (Com.Object(original))
			{
				CommandBarControl copy = original.Copy(to, optional);
				using (Com.Object(copy))
				{
					copy.BeginGroup = beginGroup;
					if (disabled) copy.Enabled = false;
				}
			}
		}

		public IControlCreator BeginGroup
		{
			get { beginGroup = true; return this; }
		}

		public IControlCreator Disabled
		{
			get { disabled = true; return this; }
		}

		public void Dispose()
		{
		}
	}
}
