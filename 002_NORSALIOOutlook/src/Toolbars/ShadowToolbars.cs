/*
 * Groups several shadow toolbars behind the same interface. Show shows each child in the order it
 * was added, all against the same CommandBars, and rebuilds one merged button map from their
 * CreatedButtons. Dispose disposes each child.
 */
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
    public class ShadowToolbars: IShadowToolbar
	{
        Dictionary<ThruButtonType, List<IOLButton>> buttons = new Dictionary<ThruButtonType, List<IOLButton>>();
        List<IShadowToolbar> toolbars = new List<IShadowToolbar>();

        public void Add(IShadowToolbar toolbar)
        {
            toolbars.Add(toolbar);
        }

        public void Show(CommandBars bars)
        {
            // Cleared first so that repeated Show calls do not add the same buttons again.
            buttons.Clear();
            foreach (IShadowToolbar toolbar in toolbars)
            {
                toolbar.Show(bars);
                Add(toolbar.CreatedButtons);
            }
        }

        void Add(Dictionary<ThruButtonType, List<IOLButton>> additionalButtons)
        {
            foreach (ThruButtonType tbt in additionalButtons.Keys)
            {
                if (!buttons.ContainsKey(tbt))
                {
                    buttons.Add(tbt, new List<IOLButton>());
                }
                // Lists under the same key are joined: two children with one button each of a type
                // give that type a list of two.
                buttons[tbt].AddRange(additionalButtons[tbt]);
            }
        }

        public Dictionary<ThruButtonType, List<IOLButton>> CreatedButtons
        {
            get { return buttons; }
        }

        public void Dispose()
        {
            foreach (IShadowToolbar toolbar in toolbars)
	        {
                toolbar.Dispose();		 
	        }
        }
    }
}
