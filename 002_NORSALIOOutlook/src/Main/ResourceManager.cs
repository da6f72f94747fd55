/*
 * Loads button, ribbon and named images from the assembly's "resources.icons" resource set. It
 * builds a resource name from a button type or image name plus a suffix, then caches each loaded
 * object. The button mapping and the cache are static and shared by every instance, while each
 * instance creates its own resource reader. GetResource returns null instead of throwing for empty
 * names or failed loads.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using NORSALIO.Common;
using NORSALIO.Outlook.Toolbars;
using log4net;

namespace NORSALIO.Outlook.Main {
		public class ResourceManager : IResourceManager {
				private ILog log = LogManager.GetLogger( typeof( ResourceManager ) );
				private static Dictionary<ThruButtonType, string> resourceMapping;
				private static Dictionary<string, object> cache;

				static ResourceManager() {
						cache = new Dictionary<string, object>();
						resourceMapping = new Dictionary<ThruButtonType, string>();
						resourceMapping.Add( ThruButtonType.SEND, "new_message" );
						resourceMapping.Add( ThruButtonType.SEND_THRU, "new_message" );
						resourceMapping.Add( ThruButtonType.REPLY, "reply" );
						resourceMapping.Add( ThruButtonType.REPLY_ALL, "reply_all" );
						resourceMapping.Add( ThruButtonType.FORWARD, "forward" );
						resourceMapping.Add( ThruButtonType.NEW_MESSAGE, "new_message" );
						// ATTACH and PREVIEW_PANE map to an empty name, so their icon and mask
						// lookups return null without reading the resource set.
						resourceMapping.Add( ThruButtonType.ATTACH, "" );
						resourceMapping.Add( ThruButtonType.ACTION_NEW, "new_message" );
						resourceMapping.Add( ThruButtonType.REFRESH_FOLDER, "refresh_folder" );
						resourceMapping.Add( ThruButtonType.EXPIRE_NOW, "expire_distribution" );
						resourceMapping.Add( ThruButtonType.PREVIEW_PANE, "" );
						resourceMapping.Add( ThruButtonType.SAVE_AND_CLOSE, "new_message" );
						resourceMapping.Add( ThruButtonType.HELP, "help" );
						resourceMapping.Add( ThruButtonType.SHOW_EXPLORER, "explorer" );
						resourceMapping.Add( ThruButtonType.SHOW_TRANSFERS, "transfers" );
				}

				private System.Resources.ResourceManager icons;

				public ResourceManager() {
						icons = new System.Resources.ResourceManager( "resources.icons", GetType().Assembly );
				}

				public System.Drawing.Image GetIconForButton( ThruButtonType buttonType ) {
						return ( Image ) GetResource( GetResourceName( buttonType, "icon" ) );
				}

				public Image GetMaskForButton( ThruButtonType buttonType ) {
						return ( Image ) GetResource( GetResourceName( buttonType, "mask" ) );
				}

				public Image GetRibbonImage( string imageName ) {
						return ( Image ) GetResource( GetResourceName( imageName, "ribbon" ) );
				}

				public Icon GetIconByName( string name ) {
						return ( Icon ) GetResource( name );
				}

				/// <summary>
				/// For example, REPLY with "icon" gives "reply_icon", and an empty mapping is
				/// returned unchanged. A button type absent from the mapping throws
				/// KeyNotFoundException here, outside GetResource's catch.
				/// </summary>
				static private string GetResourceName( ThruButtonType buttonType, string type ) {
						string resName = resourceMapping[buttonType];
						if ( CollectionUtils.Is.NullOrEmpty( resName ) )
								return resName;
						else
								return resName + "_" + type;
				}

				static private string GetResourceName( string name, string type ) {
						return name + "_" + type;
				}

				private object GetResource( string name ) {
						if ( CollectionUtils.Is.NullOrEmpty( name ) )
								return null;
						try {
								// Only non-null resources enter the cache. When GetObject yields
								// null, cache[name] throws KeyNotFoundException, which the catch
								// logs and turns into null. That name is then tried again on the
								// next call.
								if ( !cache.ContainsKey( name ) ) {
										object resource = icons.GetObject( name );
										if ( resource != null ) {
												cache.Add( name, resource );
										}
								}

								return cache[name];
						} catch ( System.Exception ex ) {
								log.Error( "Can not get resource: " + name, ex );
								return null;
						}
				}
		}
}
