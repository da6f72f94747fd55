/*
 * Ticks the menu items that match the files pane's current view.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser.View.FilesPane
{
   internal class FilesPaneHelper
   {
      /// <summary>
      /// At most one of the three lists ends up checked; for views other than LargeIcon, Details
      /// and List, all three are cleared.
      /// </summary>
      public static void CheckControlsForView(FilesPaneControls controls, System.Windows.Forms.View view)
      {
         CheckControls(controls.ViewIcons, view == System.Windows.Forms.View.LargeIcon);
         CheckControls(controls.ViewDetails, view == System.Windows.Forms.View.Details);
         CheckControls(controls.ViewList, view == System.Windows.Forms.View.List);
      }

      public static void CheckControls(IList<IActionControl> controls, bool check)
      {
         foreach (IActionControl control in controls)
         {
            // Controls that are not menu items are left as they are.
            if (control is MenuActionControl)
            {
               ((MenuActionControl) control).Checked = check;
            }
         }
      }
   }
}
