/*
 * Maps a value type to the storer that saves and loads it. The constructor registers seven
 * storers, all sharing the one storage it is given. GetStorer matches the exact runtime type key.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Config
{
	/// <summary>
	/// Registry of property storers keyed by the type of the stored value
	/// </summary>
	public class WinRegistryPropertyStorerRegistry : IPropertyStorerRegistry
	{
		/// <summary>
		/// Keys are Type objects and values are IPropertyStorer instances; there is one storer per
		/// type.
		/// </summary>
		private IDictionary storersMap = new Hashtable();

		public WinRegistryPropertyStorerRegistry(IAppConfigStorage storage)
		{
			AddPropertyStorer(typeof(string), new StringPropertyStorer(storage));
			AddPropertyStorer(typeof(bool), new BoolPropertyStorer(storage));
			AddPropertyStorer(typeof(int), new IntPropertyStorer(storage));
			AddPropertyStorer(typeof(Uri), new UriPropertyStorer(storage));
			AddPropertyStorer(typeof(View), new ListViewViewPropertyStorer(storage));
			AddPropertyStorer(typeof(ProxyConfig), new ProxyConfigPropertyStorer(storage));
			AddPropertyStorer(typeof(ThruAuthMode), new ThruAuthModeStorer(storage));
		}

		public void AddPropertyStorer(Type type, IPropertyStorer storer)
		{
			Debug.Assert(storer != null && type != null);
			// Re-registering a type replaces its storer instead of hitting Hashtable.Add, which
			// throws on a duplicate key.
			if (storersMap[type] != null) storersMap[type] = storer;
			else storersMap.Add(type, storer);
		}

		public IPropertyStorer GetStorer(Type type)
		{
			Debug.Assert(type != null);
			// The Hashtable indexer returns null for an unregistered type, and no base-type or
			// interface lookup is tried.
			return (IPropertyStorer)storersMap[type];
		}
	}
}
