/*
 * Folder icon variants: standard, or marked as an error.
 */
namespace NORSALIO.Browser.View.Utils
{
    public enum FolderImageType
    {
        STANDARD,
        ERROR,
    }
}
