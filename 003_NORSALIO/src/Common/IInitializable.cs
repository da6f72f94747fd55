/*
 * Exposes a settable flag that tells whether the object is initializing.
 */
namespace NORSALIO.Common
{
    public interface IInitializable
    {
         bool IsInitializing { get; set; }
    }
}
