/*
 * Help topics stored as bytes and passed to IHelpUtil.ShowHelpPage.
 */
namespace NORSALIO.Common
{
    public enum HelpChapters : byte
    {
        GENERAL,
        SENTTHRU,
        NEWEMAIL,
        EDITEMAIL,
        ATTACH
    }
}
