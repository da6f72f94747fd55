/*
 * A generic contract that turns a list of subfolders into a result.
 */
using System.Collections.Generic;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.Utils
{
    public interface ISubFoldersRefresher<ResultType>
    {
        ResultType Process(IList<IFolder> subfolders);
    }
}
