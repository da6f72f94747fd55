/*
 * Pairs a path with a name and compares them by value, so two instances holding the same strings
 * are equal and hash alike.
 */
namespace NORSALIO.Common
{
    public class AppParam
    {
        public string Path;
        public string Name;

        public AppParam(string path, string name)
        {
            Path = path;
            Name = name;
        }

        public override bool Equals(object obj)
        {
            if (obj is AppParam)
            {
                AppParam other = (AppParam)obj;
                return other.Path == Path && other.Name == Name;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Name's hash fills the high bits and Path's hash the low bits; a null Name or Path
            // throws here.
            return Name.GetHashCode() << 16 | Path.GetHashCode() >> 16;
        }
    }
}
