/*
 * Turns a list of subfolders into a result of a type the caller chooses.
 */
using System.Collections.Generic;

namespace NORSALIO.Browser.Model.Utils
{
    public interface ISubFoldersDispatcher<ResultType>
    {
        ResultType Process (IList<IFolder> subfolders);
    }
}
