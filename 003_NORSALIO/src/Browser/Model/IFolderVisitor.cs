/*
 * Has one overload for each folder kind: THRU, root, file-system, search and custom. A new kind
 * forces every implementer to add an overload.
 */
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.Custom;

namespace NORSALIO.Browser.Model
{
    public interface IFolderVisitor
    {
        void Visit (THRUFolder thruFolder);
        void Visit (IRootModelFolder rootFolder);
        void Visit (FSFolder folder);
        void Visit (SearchFolder searchFolder);
        void Visit (CustomFolder customFolder);
    }
}
