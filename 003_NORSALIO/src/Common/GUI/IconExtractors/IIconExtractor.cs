using System.Drawing;

namespace NORSALIO.Common.GUI.IconExtractors
{
    /// <summary>
    /// Puts an icon into an image list once and returns its index there.
    /// </summary>
    public interface IIconExtractor
    {
        int ExtractIcon();
        int ExtractIcon(string overlayName, Icon overlayIcon);
    }
}
