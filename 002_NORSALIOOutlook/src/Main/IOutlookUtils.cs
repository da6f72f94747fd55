/*
 * Outlook version detection plus a version-gated action runner.
 */
using System;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main
{
    /// <summary>
    /// Flags, so versions combine: OL2003 | OL2007 is 0x06, and UNKNOWN is -1, which has every bit
    /// set.
    /// </summary>
    [Flags]
    public enum OLVersion
    {
        UNKNOWN = -1,
        OL2002 = 0x01,
        OL2003 = 0x02,
        OL2007 = 0x04
    }

    public interface IOutlookUtils
    {
        OLVersion Version { get; }

        string VersionString { get; }

        void IfVersionIs(OLVersion olVersions, NoArgsAction action);
    }
}
