/*
 * Exposes an event with ContextMenuArgs, named for firing before a context menu shows.
 */
using System;
namespace NORSALIO.Browser
{
    public interface IBrowserContextMenuNotify
    {
        event Action<ContextMenuArgs> BeforeShowContextMenu;
    }
}
