/*
 * A named display rule for a transfer status, holding a tooltip, a color and a bold flag. Color
 * starts as an empty Color value and Bold starts false. Tooltip is virtual so a subclass can
 * compute the text instead of storing it.
 */
using System.Drawing;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public class StatusDisplayRule
    {
        private string name;
        private string tooltip;
        public Color Color = new Color();
        public bool Bold = false;

        public StatusDisplayRule(string name, string tooltip)
        {
            this.name = name;
            this.tooltip = tooltip;
        }
        
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; }
        }
    }

    
}
