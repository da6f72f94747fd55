/*
 * Chooses the icon extractor for a browser model entry. Each factory call makes a new
 * ExtractorCreator, whose visitors dispatch on the entry's concrete type. The matching extractor
 * is stored in one field, which is then returned. Files split into THRU and file-system files, and
 * folders into custom, THRU, file-system and search folders. The opened flag, true only for
 * CreateOpenFolderExtractor, reaches the custom and THRU folder extractors.
 */
using System.Windows.Forms;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.FS;

namespace NORSALIO.Common.GUI.IconExtractors
{
    public class FileFolderIconExtractorFactory : IIconExtractorFactory
    {

        public IIconExtractor CreateOpenFolderExtractor(IFolder folder, IImageListAdapter imageList)
        {
            return new ExtractorCreator(imageList, true).CreateExtractor(folder);
        }

        public IIconExtractor CreateExtractor(IModelEntry entry, IImageListAdapter imageList)
        {
            return new ExtractorCreator(imageList, false).CreateExtractor(entry);
        }
    }

    class ExtractorCreator
    {
        private IImageListAdapter imageList;
        private bool openedIcons;
        /// <summary>
        /// Written by whichever visitor branch runs; it stays null if none does.
        /// </summary>
        private IIconExtractor extractor;

        public ExtractorCreator(IImageListAdapter imageList, bool openedIcons)
        {
            this.imageList = imageList;
            this.openedIcons = openedIcons;
        }

        public IIconExtractor CreateExtractor(IModelEntry entry)
        {
            // extractor is read after Accept returns, so a branch must have set it during Accept.
            entry.Accept(new ModelEntryVisitor(
                delegate(IFile file) {
                    ExtractFileIcon(file);
                },
                delegate(IFolder folder) {
                    ExtractFolderIcon(folder);
                }
            ));
            return extractor;
        }

        public IIconExtractor CreateExtractor(IFolder folder)
        {
            ExtractFolderIcon(folder);
            return extractor;
        }

        private void ExtractFileIcon(IFile file)
        {
            file.Accept(new FileVisitor(
                delegate(THRUFile thrufile) {
                    THRUFile(thrufile);
                },
                delegate(FSFile fsfile) {
                    FSFile(fsfile);
                }
            ));
        }


        private void THRUFile(THRUFile file)
        {
            // A THRU file is looked up by name only. FileIconExtractor falls back to an
            // attribute-only shell lookup when the name is not an existing file, so the icon then
            // follows the name.
            extractor = new FileIconExtractor(file.Name, imageList);
        }

        private void FSFile(FSFile file)
        {
            // A file-system file passes its full path, so an existing file gets its own shell
            // icon.
            extractor = new FileIconExtractor(file.Path, imageList);
        }

        private void ExtractFolderIcon(IFolder folder)
        {
            // A custom folder (the Sent Thru folder) gives its own icon.
            NORSALIO.Browser.Model.Custom.CustomFolder custom = folder as NORSALIO.Browser.Model.Custom.CustomFolder;
            // The visitor below runs afterwards, so any branch it calls replaces the custom
            // folder's extractor.
            if (custom != null) extractor = custom.GetIconExtractor(imageList, openedIcons);
            folder.Accept(
                    new FolderVisitor(
                            delegate(THRUFolder f) { THRUFolderIcons(f); },
                            delegate(FSFolder f) { FSFolderIcons(f); },
                            delegate(NORSALIO.Browser.Model.Search.SearchFolder f) { SearchFolderIcon(f); }
                        )
                );
        }

        private void THRUFolderIcons(THRUFolder folder)
        {
            extractor = new THRUFolderIconExtractor(folder, imageList, openedIcons);
        }

        private void FSFolderIcons(FSFolder folder)
        {
            extractor = new FolderIconExtractor(folder, imageList);
        }

        private void SearchFolderIcon(NORSALIO.Browser.Model.Search.SearchFolder folder)
        {
            // Search folders reuse the THRU folder extractor, with the fixed argument 1 in place
            // of a folder.
            extractor = new THRUFolderIconExtractor(1, imageList, openedIcons);
        }
    }
}
