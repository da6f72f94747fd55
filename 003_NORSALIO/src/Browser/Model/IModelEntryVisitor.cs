/*
 * Visitor that splits model entries into files and folders.
 */
namespace NORSALIO.Browser.Model
{
    public interface IModelEntryVisitor
    {
        void Visit (IFile file);
        void Visit (IFolder folder);
    }
}
