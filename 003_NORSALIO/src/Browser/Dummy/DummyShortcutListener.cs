/*
 * Shortcut listener that takes every key event and ignores it.
 */
using System.Windows.Forms;
namespace NORSALIO.Browser.Dummy
{
	class DummyShortcutListener : IShortcutListener
	{
		public void AcceptShortcut(KeyEventArgs args)
		{}
	}
}
