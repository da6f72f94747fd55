using System.Collections.Generic;
using System.Drawing;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.View.Utils
{
	/// <summary>
	/// Helpful methods used commonly in the browser View
	/// </summary>
	public class ViewHelper
	{
		/// <summary>
		/// 2,097,000,000 bytes is about 1.95 GiB (2,097,000,000 / 1,073,741,824), which matches the
		/// "1,95Gb" tooltip text.
		/// </summary>
		private const long MaxSizeOfLocalFileThatCanBeDistributedInBytes = 2097000000L;

		/// <summary>
		/// Assigns multiple action controls to the given action <c>Action</c> control.
		/// </summary>
		/// <param name="controls">List of controls you want to bind to a common action</param>
		public static void AssignControls(SimpleAction action, IList<IActionControl> controls)
		{
			foreach(IActionControl control in controls)
				action.AddControl(control);
		}

		/// <summary>
		/// Marks the item as unavailable and sets a tooltip explaining why it
		/// cannot be distributed.
		/// </summary>
		public static void MarkNonDistributable(IControlItem item)
		{
			// Gray is applied before the type switch, so every item passed in is grayed whatever
			// its type.
			MarkUnavaible(item);

			TypeSwitch.On<IModelEntry>(item.ModelEntry).
				Case<THRUFile>(delegate(THRUFile @file){
					item.ToolTipText = ("This file cannot be distributed");
				}).
				Case<FSFile>(delegate(FSFile @file) {
					// An FSFile under the limit gets no tooltip here, so any tooltip it already
					// had is kept.
					if(@file.Size >= MaxSizeOfLocalFileThatCanBeDistributedInBytes) 
						item.ToolTipText = ("Distribution of local files " + 
								"larger than 1,95Gb is not supported in this version of Thru. " +
								"Outlook Edition.");
				}).
				Case<THRUFolder>(delegate(THRUFolder node) {
					// Each case only sets the tooltip. Only these four entry types are handled.
					item.ToolTipText = ("This folder cannot be distributed as a whole");
				}).
				Case<FSFolder>(delegate(FSFolder fsFolder) {
					if(fsFolder.Type == Common.FileFolderType.Drive)
						item.ToolTipText = ("Drives cannot be distributed as a whole");
					else
						item.ToolTipText = ("This object cannot be distributed as a whole");
				}).
				Assert();			
		}

		public static void MarkUnavaible(IControlItem node)
		{
			node.ForeColor = SystemColors.GrayText;
		}

		public static void MarkAvailable(IControlItem node)
		{
			node.ForeColor = SystemColors.ControlText;
		}
		
	}
}
