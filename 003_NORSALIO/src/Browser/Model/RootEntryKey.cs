namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// Key of the root entry; one instance, compared by reference.
    /// </summary>
    public class RootEntryKey : IModelEntryKey
    {
        public static readonly RootEntryKey INSTANCE = new RootEntryKey();

        private RootEntryKey()
        {}

        public override string ToString()
        {
            return "RootEntryKey";
        }
    }
}
