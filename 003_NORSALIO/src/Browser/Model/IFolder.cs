/*
 * Model entry that dispatches to an IFolderVisitor through Accept.
 */
namespace NORSALIO.Browser.Model
{
    public interface IFolder : IModelEntry
    {
        void Accept (IFolderVisitor visitor);
    }
}
