/*
 * Supplies a toolbar builder that builds nothing: BuildToolbar returns null and CreatedButtons
 * returns a map nothing here fills, so a ShadowToolbar using it only hides the original bar.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using stdole;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
    public class HiddenToolbarBuilder : IToolbarBuilder
    {
        Dictionary<ThruButtonType, List<IOLButton>> buttons = new Dictionary<ThruButtonType, List<IOLButton>>();

        #region IToolbarBuilder Members

        public CommandBar BuildToolbar(CommandBars bars)
        {
            return null;
        }

        public Dictionary<ThruButtonType, List<IOLButton>> CreatedButtons
        {
            get { return buttons; }
        }

        public void Dispose()
        {
        }

        #endregion

    }
}
