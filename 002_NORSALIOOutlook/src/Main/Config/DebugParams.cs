/*
 * Debug switches, each queried through IConfigurationManager.DebugParamEnabled.
 */
namespace NORSALIO.Outlook.Main.Config
{
    public enum DebugParams
    {
        DisableSubclassing,
        DisableHooks
    }
}
