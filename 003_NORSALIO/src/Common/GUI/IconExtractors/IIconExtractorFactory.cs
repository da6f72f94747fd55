using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.Common.GUI.IconExtractors
{
    /// <summary>
    /// Chooses the icon extractor of a model entry.
    /// </summary>
    public interface IIconExtractorFactory
    {
        IIconExtractor CreateOpenFolderExtractor(IFolder folder, IImageListAdapter imageList);
        IIconExtractor CreateExtractor(IModelEntry entry, IImageListAdapter imageList);
    }
}
