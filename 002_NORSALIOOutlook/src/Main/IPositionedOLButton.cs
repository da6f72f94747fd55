/*
 * An Outlook button with a settable int Position.
 */
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Toolbars;

namespace NORSALIO.Outlook.Main
{
    public interface IPositionedOLButton: IOLButton
    {
        int Position { get; set; }
    }
}
