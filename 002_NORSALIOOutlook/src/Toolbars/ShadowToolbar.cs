/*
 * Replaces a named Office command bar with one made by an injected builder. Show builds the
 * replacement on demand, makes it visible and then disables and hides the original bar, found by
 * name in the given CommandBars. CreatedButtons comes straight from the builder. Dispose releases
 * the builder, then disposes the COM wrapper of the built toolbar and drops the reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using stdole;
using NORSALIO.Platform;
using log4net;
using log4net.Config;
using System.Resources;
namespace NORSALIO.Outlook.Toolbars
{

    public class ShadowToolbar : IShadowToolbar
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(ShadowToolbar));

        private IToolbarBuilder builder;
        private string originalBarName;
        private CommandBar toolbar;

        public ShadowToolbar(IToolbarBuilder builder, string originalBarName)
        {
            this.builder = builder;
            this.originalBarName = originalBarName;
        }

        #region IShadowBar Members

        public void Show(CommandBars bars)
        {
            // A null result is not kept, so a builder that returns null is asked again on every
            // Show.
            if (toolbar == null)
            {
                toolbar = builder.BuildToolbar(bars);
            }
            if (toolbar != null && !toolbar.Visible)
            {
                toolbar.Visible = true;
            }
            // Runs on every Show, even when no replacement bar was built.
            HideOriginalBar(bars);
        }

        private void HideOriginalBar(CommandBars bars)
        {
            try
            {
                // Any exception from the name lookup or the COM calls is caught below and only
                // logged, so a hiding failure does not leave Show.
                CommandBar bar = bars[originalBarName];
                using (NORSALIO.Platform.Com.Object(bar))
                {
                    if (bar != null && bar.Visible)
                    {
                        bar.Enabled = false;
                        bar.Visible = false;
                    }
                }
            }
            catch(Exception e)
            {
                log.Error(String.Format("Can not hide default toolbar '{0}'", originalBarName), e);             
            }
        }

        public Dictionary<ThruButtonType, List<IOLButton>> CreatedButtons
        {
            get { return builder.CreatedButtons; }
        }

        public void Dispose()
        {
            builder.Dispose();
            NORSALIO.Platform.Com.Object(toolbar).Dispose();
            toolbar = null;

        }
        #endregion

    }
}
