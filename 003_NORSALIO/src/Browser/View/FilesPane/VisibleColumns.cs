using System;

namespace NORSALIO.Browser.View.FilesPane
{
    [Flags]
    public enum VisibleColumns
    {
        NONE = 0,
        NAME = 1,
        SIZE = 2,
        TYPE = 3,
        MODIFIED = 4,
        CREATED = 5,
        /// <summary>
        /// ALL is 1|2|3|4|5, which comes to 7. DEFAULT takes the same value.
        /// </summary>
        ALL = NAME | SIZE | TYPE | MODIFIED | CREATED,
        DEFAULT = ALL
    }

}
