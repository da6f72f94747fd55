/*
 * Double dispatch over the two concrete file kinds, THRUFile and FSFile.
 */
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.FS;

namespace NORSALIO.Browser.Model
{
    public interface IFileVisitor
    {
        void Visit (THRUFile thruFile);
        void Visit (FSFile fsFile);
    }
}
