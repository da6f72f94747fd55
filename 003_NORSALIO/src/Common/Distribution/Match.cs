/*
 * Supplies predicates that sort IAttachment objects by whether they are local or remote and
 * whether they are files or folders. Each getter builds a new anonymous delegate on every read, so
 * callers can hand it straight to a list search or filter. The folder predicates treat any Type
 * other than FileFolderType.File as a folder. Local checks only the runtime class and ignores
 * Type.
 */
using System;

namespace NORSALIO.Common.Distribution
{
    public static class Match
    {
        public static Predicate<IAttachment> RemoteFolder
        {
            get
            {
                return delegate(IAttachment attachment)
                {
                    // Any Type value other than File counts as a folder here, so a non-file entry
                    // passes this check.
                    if (attachment.Type == FileFolderType.File)
                        return false;
                    // A null attachment never gets here, because reading attachment.Type above
                    // throws NullReferenceException first.
                    return attachment is RemoteAttachment;
                };
            }
        }

        public static Predicate<IAttachment> RemoteFile
        {
            get
            {
                return delegate(IAttachment attachment)
                {
                    if (attachment.Type != FileFolderType.File)
                        return false;
                    return attachment is RemoteAttachment;
                };
            }
        }

        public static Predicate<IAttachment> LocalFolder
        {
            get
            {
                return delegate(IAttachment attachment)
                {
                    if (attachment.Type == FileFolderType.File)
                        return false;
                    return attachment is LocalAttachment;
                };
            }
        }

        public static Predicate<IAttachment> LocalFile
        {
            get
            {
                return delegate(IAttachment attachment)
                {
                    if (attachment.Type != FileFolderType.File)
                        return false;
                    return attachment is LocalAttachment;
                };
            }
        }

        public static Predicate<IAttachment> Local
        {
            get
            {
                return delegate(IAttachment attachment)
                {
                    // No Type check here, so local files and local folders both match; with "is",
                    // a null attachment yields false.
                    return attachment is LocalAttachment;
                };
            }
        }
    }
}
