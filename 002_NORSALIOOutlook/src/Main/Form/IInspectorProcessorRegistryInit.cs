/*
 * Registry with a parameterless Init step for setup.
 */
namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorProcessorRegistryInit : IInspectorProcessorRegistry
    {
        void Init();
    }
}
