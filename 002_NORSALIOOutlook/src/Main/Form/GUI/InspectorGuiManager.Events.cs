using System;

namespace NORSALIO.Outlook.Main.Form.GUI
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	/// <summary>The calendar button's clicks become the control's Action until it is freed.</summary>
	internal partial class PelteRexActionControl
	{
		public PelteRexActionControl(JalriTor.PelteRex button)
		{
			this.button = button;
			button.Click += OnClick;
		}

		public void Free()
		{
			button.Click -= OnClick;
		}
	}

	/// <summary>The manager follows its window: activation and deactivation of the inspector.</summary>
	public partial class BaseInspectorGuiManager
	{
		private void Subscribe(Outlook.Inspector inspector)
		{
			Outlook.InspectorEvents_10_Event events = inspector;
			events.Activate += Activate;
			events.Deactivate += Deactivate;
		}

		private void Unsubscribe(Outlook.Inspector inspector)
		{
			Outlook.InspectorEvents_10_Event events = inspector;
			events.Activate -= Activate;
			events.Deactivate -= Deactivate;
		}
	}
}
