/*
 * Key type for model entries. It redeclares Equals and GetHashCode from object.
 */
namespace NORSALIO.Browser.Model
{
    public interface IModelEntryKey
    {
        bool Equals (object obj);
        int GetHashCode ();
    }
}
