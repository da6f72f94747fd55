/*
 * Describes a context menu layout as an ordered list of typed placeholders and separators, which
 * SetItem later fills with concrete MenuItems. Each read of Items builds the actual menu, skipping
 * empty placeholders and merging runs of separators. Reset empties every placeholder but keeps the
 * layout.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace NORSALIO.Common.GUI
{
	public class ContextMenuTemplate<MenuItemType> : IContextMenuTemplate<MenuItemType>
	{
		public MenuItem[] Items
		{
			get
			{
				// A fresh extractor is made on every read, so its separator flags start cleared.
				MenuItemsExtractor extractor = new MenuItemsExtractor(templates);
				return extractor.ExtractMenuItems().ToArray();
			}
		}

		public void AddSeparator()
		{
			templates.Add(MenuTemplateItem.Separator());
		}

		public void AddPlaceholder(MenuItemType type)
		{
			templates.Add(new MenuTemplateItem(type));
		}

		public void SetItem(MenuItemType type, MenuItem item)
		{
			// Only the first placeholder of a given type is filled. Separators are excluded before
			// Equals is called, since their type is never set.
			MenuTemplateItem template = templates.Find(t => !t.isSeparator && t.type.Equals(type));
			if (template != null)
			{
				template.item = item;
			}
		}

		public MenuItem GetMenuItem(MenuItemType type)
		{
			MenuTemplateItem template = templates.Find(t => !t.isSeparator && t.type.Equals(type));
			return template != null ? template.item : null;
		}

		public void Reset()
		{
            templates.ForEach(t => { t.item = null; });
        }


        private List<MenuTemplateItem> templates = new List<MenuTemplateItem>();

		private class MenuTemplateItem
		{
			public MenuTemplateItem(MenuItemType type)
				: this(type, null)
			{
			}

			public static MenuTemplateItem Separator()
			{
				return new MenuTemplateItem
				{
					isSeparator = true
				};
			}

			private MenuTemplateItem(MenuItemType type, MenuItem item)
			{
				this.type = type;
				this.item = item;
			}

			private MenuTemplateItem()
			{
			}

			public MenuItemType type;
			public MenuItem item;
			public bool isSeparator = false;
		}

		private class MenuItemsExtractor
		{
			public MenuItemsExtractor(List<MenuTemplateItem> templates)
			{
				this.templates = templates;
			}

			readonly List<MenuTemplateItem> templates;
			private bool addSeparator = false;
			private bool itemsAdded = false;

			/// <summary>
			/// For example, the layout A, separator, empty B, separator, C, separator yields A, -,
			/// C. The two separators before C merge into one, and the trailing separator is dropped
			/// because no item follows it.
			/// </summary>
			public List<MenuItem> ExtractMenuItems()
			{
				List<MenuItem> items = new List<MenuItem>();
				foreach (MenuTemplateItem template in templates)
				{
					if (template.item != null)
					{
						CheckSeparator(items);
						items.Add(template.item);
						itemsAdded = true;
					}
					else if (template.isSeparator)
					{
						addSeparator = true;
					}
				}
				return items;
			}

			private void CheckSeparator(List<MenuItem> menuItems)
			{
				// A separator is emitted only when an item has already been added and another item
				// is about to follow.
				if (addSeparator && itemsAdded)
				{
					menuItems.Add(new MenuItem("-"));
					addSeparator = false;
				}
			}
		}
	}
}
