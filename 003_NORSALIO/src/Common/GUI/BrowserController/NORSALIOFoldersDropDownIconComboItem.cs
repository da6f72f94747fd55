/*
 * Combo item that shows its folder's Name only while the drop-down list is drawing it. DrawItem
 * sets isInlist for the length of the base drawing call and clears it in finally, and ToString
 * checks that flag. Outside that window, or when Tag is null, ToString falls back to the base
 * text.
 */
using NORSALIO.WS;
using vbAccelerator.Components.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.BrowserController
{
    public class NORSALIOFoldersDropDownIconComboItem : IconComboItem
    {
        private bool isInlist = false;

        public override void DrawItem(System.Drawing.Graphics graphics, System.Windows.Forms.ImageList imageList, System.Drawing.Rectangle bounds, System.Drawing.Font defaultFont, bool selected, bool rightToLeft, bool inList)
        {
            try
            {
                isInlist = inList;
                base.DrawItem(graphics, imageList, bounds, defaultFont, selected, rightToLeft, inList);
            }
            finally
            {
                // Cleared in finally so an exception during drawing cannot leave the item showing
                // list text elsewhere.
                isInlist = false;
            }
        }
        public override string ToString()
        {
            // Tag must be null or a NORSALIOFolderData; any other type makes this cast throw
            // InvalidCastException.
            NORSALIOFolderData folder = (NORSALIOFolderData)Tag;
            if (folder != null && isInlist)
            {
                return folder.Name;
            }

            return base.ToString();
        }
    }
}
