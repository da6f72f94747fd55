using System;

namespace NORSALIO.Browser.View.FilesPane
{
    [Flags]
    public enum VisibleColumns
    {
        NONE = 0,
        NAME = 1,
        SIZE = 2,
        TYPE = 4,
        MODIFIED = 8,
        CREATED = 16,
        /// <summary>
        /// ALL is 1|2|4|8|16, which comes to 31. DEFAULT takes the same value.
        /// </summary>
        ALL = NAME | SIZE | TYPE | MODIFIED | CREATED,
        DEFAULT = ALL
    }

}
