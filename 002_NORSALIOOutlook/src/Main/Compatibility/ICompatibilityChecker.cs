/*
 * Compatibility check that returns nothing, so any outcome surfaces through side effects or
 * exceptions.
 */
namespace NORSALIO.Outlook.Main.Compatibility
{
    public interface ICompatibilityChecker
    {
        void CheckCompatibility();
    }
}
