using System.Drawing;

namespace NORSALIO.Common.GUI.IconExtractors.ImageLists
{
    /// <summary>
    /// An image list whose images are found by a key.
    /// </summary>
    public interface IImageListAdapter
    {
        int GetImageIndex(string key);
        void AddImage(Icon img, string key);
        bool ContainsImage(string key);
        Size GetImageSize();
        Color TransparentColor { get; set; }
    }
}
