/*
 * Supplies the model's single root folder: the private constructor makes the static INSTANCE the
 * only object, keyed by RootEntryKey.INSTANCE, with a fixed name and minimum dates.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Model
{
    public class RootEntry : FolderBase, IRootModelFolder
    {
        public static readonly IRootModelFolder INSTANCE = new RootEntry();

        private RootEntry(): base(RootEntryKey.INSTANCE)
        {}

        public override String Name
        {
            get { return "Root"; }
        }

        public override UniversalDateTime Created
        {
            get { return UniversalDateTime.Minimum; }
        }

        public override UniversalDateTime Modified
        {
            get { return UniversalDateTime.Minimum; }
        }

        public override String ToString()
        {
            return "RootEntryKey";
        }

        /// <summary>
        /// Passes this with static type RootEntry, so the compiler picks the visitor overload that
        /// matches the root's own type.
        /// </summary>
        public override void Accept(IFolderVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
