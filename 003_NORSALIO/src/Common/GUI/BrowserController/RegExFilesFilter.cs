/*
 * Visitor-based filter over browser model entries. Filter sends the entry to the matching Visit
 * overload, which stores its verdict in allow, and then returns that value. Files pass when their
 * name matches the case-insensitive regex; folders always pass.
 */
using NORSALIO.Browser.Model;
using System.Text.RegularExpressions;

namespace NORSALIO.Common.GUI.BrowserController
{
    public class RegExFilesFilter : IModelEntryVisitor
    {
        private Regex match;
        private string desc;
        private bool allow = false;

        public RegExFilesFilter(string filterDescr, string regEx)
        {
            match = new Regex(regEx, RegexOptions.IgnoreCase);
            desc = filterDescr;
        }

        public bool Filter(IModelEntry entry)
        {
            entry.Accept(this);
            // allow is shared state, valid only right after the Accept call above has set it.
            return allow;
        }

        public override string ToString()
        {
            return desc;
        }

        #region IModelEntryVisitor Members

        public void Visit(IFile file)
        {
            // IsMatch is unanchored, so a pattern \.txt also accepts "a.txt.bak" unless it uses ^
            // and $.
            allow = match.IsMatch(file.Name);
        }

        public void Visit(IFolder folder)
        {
            allow = true;
        }

        #endregion
    }
}
