/*
 * Builds model objects from an FSObjectKey: folders typed as IModelEntry, files as FSFile.
 */
namespace NORSALIO.Browser.Model.FS
{
    public interface IFSObjectsFactory
    {
        IModelEntry CreateFolder(FSObjectKey key);
        FSFile CreateFile(FSObjectKey key);
    }
}
