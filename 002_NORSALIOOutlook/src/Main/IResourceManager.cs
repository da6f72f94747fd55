/*
 * Image source for buttons, with an icon and a mask per ThruButtonType, plus named icons and
 * ribbon images.
 */
using System.Drawing;
using NORSALIO.Outlook.Toolbars;

namespace NORSALIO.Outlook.Main
{
    public interface IResourceManager
    {
        Image GetIconForButton(ThruButtonType buttonType);
        Image GetMaskForButton(ThruButtonType buttonType);
        Icon GetIconByName(string name);
        Image GetRibbonImage(string imageName);
    }
}
