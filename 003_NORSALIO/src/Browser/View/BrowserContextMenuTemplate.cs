/*
 * Builds the two fixed context menu layouts, one for Explorer and one for the add-in, as ordered
 * sequences of item-type placeholders and separators. Each call returns a new template, so a
 * caller can change its copy without affecting later calls. The template records only item types
 * and their order.
 */
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser.View
{
	/// <summary>
	/// Defines the content and ordering of the context menu.
	/// </summary>
	public class BrowserContextMenuTemplate
	{
		/// <summary>
		/// Returns the template for the context menu in <c>Explorer</c>. 
		/// </summary>
		public static ContextMenuTemplate<BrowserContextMenuItemType> ForExplorer()
		{
			// Calls append in order, so this sequence is the menu's top-to-bottom layout. The
			// separators split it into groups: open and search, transfer, move,
			// create/delete/rename, refresh and properties.
			ContextMenuTemplate<BrowserContextMenuItemType> result
				= new ContextMenuTemplate<BrowserContextMenuItemType>();
			result.AddPlaceholder(BrowserContextMenuItemType.OPEN);
			result.AddPlaceholder(BrowserContextMenuItemType.ARRANGE_ICONS_BY);
			result.AddPlaceholder(BrowserContextMenuItemType.STOP_SEARCH);
			result.AddPlaceholder(BrowserContextMenuItemType.SEARCH_AGAIN);
			result.AddSeparator();
			result.AddPlaceholder(BrowserContextMenuItemType.SEND_THRU);
			result.AddPlaceholder(BrowserContextMenuItemType.DOWNLOAD);
			result.AddPlaceholder(BrowserContextMenuItemType.UPLOAD);
			result.AddSeparator();
			result.AddPlaceholder(BrowserContextMenuItemType.MOVE);
			result.AddSeparator();			
			result.AddPlaceholder(BrowserContextMenuItemType.CREATE);
			result.AddPlaceholder(BrowserContextMenuItemType.DELETE);
			result.AddPlaceholder(BrowserContextMenuItemType.RENAME);
			result.AddSeparator();					
			result.AddPlaceholder(BrowserContextMenuItemType.REFRESH);			
			result.AddSeparator();
			result.AddPlaceholder(BrowserContextMenuItemType.PROPERTIES);
			return result;
		}

		/// <summary>
		/// Returns the template for the context menu in <c>AddIn</c>.
		/// </summary>
		public static ContextMenuTemplate<BrowserContextMenuItemType> ForAddin()
		{
			ContextMenuTemplate<BrowserContextMenuItemType> result
				= new ContextMenuTemplate<BrowserContextMenuItemType>();
			// Unlike the Explorer menu, this one has no search, transfer, move or edit items; it
			// adds the two insert actions and select-all.
			result.AddPlaceholder(BrowserContextMenuItemType.OPEN);
			result.AddPlaceholder(BrowserContextMenuItemType.INSERT);
			result.AddPlaceholder(BrowserContextMenuItemType.INSERT_AND_KEEP_OPEN);
			result.AddSeparator();
			result.AddPlaceholder(BrowserContextMenuItemType.ARRANGE_ICONS_BY);
			result.AddSeparator();
			result.AddPlaceholder(BrowserContextMenuItemType.SELECT_ALL);
			result.AddSeparator();
			result.AddPlaceholder(BrowserContextMenuItemType.REFRESH);
			return result;
		}
	}
}
