using Microsoft.Office.Core;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// The wrapped Office button: each Button gets an id of its own (custom Office buttons all
	/// share one), and listens to the button's Click until disposed.
	/// </summary>
	public partial class Button
	{
		private static int lastId = 0;

		public Button(CommandBarButton button)
		{
			this.button = button;
			this.id = ++lastId;
			this.onFree = OnFree.Nothing;
			button.Click += HandleClick;
		}

		public void Dispose()
		{
			if (button == null) return;
			button.Click -= HandleClick;
			Com.Object(button).Dispose();
			button = null;
		}
	}
}
