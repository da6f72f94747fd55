/*
 * Generic builder that holds an ordered list of control creators. BuildToolbar adds a new
 * temporary, top-docked CommandBar under a fixed name and has each creator add its control to it
 * in list order. Disposing the builder disposes the creators.
 */
using System.Collections.Generic;
using Microsoft.Office.Core;
using System.Windows.Forms;

using NORSALIO.Platform;
using NORSALIO.Outlook.Main;

namespace NORSALIO.Outlook.Toolbars
{
    public class ToolbarBuilder : BaseToolbarBuilder
    {
        private string toolbarName;
        private List<IControlCreator> controls = new List<IControlCreator>();
        public ToolbarBuilder(IButtonsHelper buttonsHelper, string toolbarName) : base(buttonsHelper)
        {
            this.toolbarName = toolbarName;
        }

        public void Setup(params IControlCreator[] creators)
        {
            // Replaces the list instead of appending to it; creators dropped here are not
            // disposed.
            controls.Clear();
            controls.AddRange(creators);
        }

        public override CommandBar BuildToolbar(CommandBars bars)
        {
            // Arguments follow CommandBars.Add(Name, Position, MenuBar, Temporary). The bar is not
            // a menu bar and is temporary, so Office does not keep it after the application
            // closes.
            CommandBar result = bars.Add(toolbarName, MsoBarPosition.msoBarTop, false, true);
            if (result != null)
            {
                CreateControls(bars, result);
            }
            return result;
        }

        private void CreateControls(CommandBars bars, CommandBar toolbar)
        {
            foreach (IControlCreator creator in controls)
            {
                creator.CreateControl(bars, toolbar);
            }
        }

        protected override void DoDispose()
        {
            foreach (IControlCreator creator in controls)
                creator.Dispose();
        }
    }

}
