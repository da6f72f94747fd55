/*
 * A model entry with a size and a type. Accept dispatches it to an IFileVisitor.
 */
namespace NORSALIO.Browser.Model
{
    public interface IFile : IModelEntry
    {
        long Size { get; }
        string Type { get;}
        void Accept (IFileVisitor visitor);
    }
}
