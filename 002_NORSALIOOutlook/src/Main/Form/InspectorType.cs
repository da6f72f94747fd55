/*
 * Inspector kinds: new or edit, plain mail, or UNSUPPORTED.
 */
namespace NORSALIO.Outlook.Main.Form
{
    public enum InspectorType
    {
        THRU_NEW,
        THRU_EDIT,
        MAIL,
        UNSUPPORTED
    }
}
