/*
 * Names five areas of the files pane, numbered from zero to four.
 */
namespace NORSALIO.Browser.View.FilesPane
{
    public enum FilesPaneAreaPosition
    {
        Top    = 0,
        Right  = 1,
        Bottom = 2,
        Left   = 3,
        Center = 4
    };

}   // namespace FilesPane
