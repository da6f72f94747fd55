/*
 * Lists recipient marks: common is set to -1, and collected and uncollected are 0 and 1.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    public enum RecipientMarkIcons
    {
        COMMON_RECIPIENT = -1,
        COLLECTED_RECIPIENT = 0,
        UNCOLLECTED_RECIPIENT = 1
    }
}
