using System.Reflection;
using Microsoft.Office.Core;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// A command bar seen as a toolbar of THRU buttons. New buttons are temporary, so Outlook does
	/// not keep them between sessions. Dispose releases the bar, not the buttons taken from it.
	/// </summary>
	public class Toolbar : IToolbar
	{
		private static readonly Missing optional = Missing.Value;

		private CommandBar bar;

		public Toolbar(CommandBar bar)
		{
			this.bar = bar;
		}

		public int Id
		{
			get { return bar.InstanceId; }
		}

		public string Name
		{
			get { return bar.Name; }
		}

		public IOLButton FindButton(int id)
		{
			CommandBarButton button = bar.FindControl(MsoControlType.msoControlButton, id, optional, optional, true) as CommandBarButton;
			return button == null ? null : new Button(button);
		}

		public IOLButton AddButton()
		{
			return new Button((CommandBarButton)bar.Controls.Add(MsoControlType.msoControlButton, optional, optional, optional, true));
		}

		public IOLButton AddButton(int position)
		{
			return new Button((CommandBarButton)bar.Controls.Add(MsoControlType.msoControlButton, optional, optional, position, true));
		}

		public bool Customizable
		{
			get { return bar.Protection == MsoBarProtection.msoBarNoProtection; }
			set { bar.Protection = value ? MsoBarProtection.msoBarNoProtection : MsoBarProtection.msoBarNoCustomize; }
		}

		public bool Visible
		{
			get { return bar.Visible; }
			set { bar.Visible = value; }
		}

		public bool Enabled
		{
			get { return bar.Enabled; }
			set { bar.Enabled = value; }
		}

		public MsoBarPosition Position
		{
			get { return bar.Position; }
			set { bar.Position = value; }
		}

		public void Remove()
		{
			bar.Delete();
		}

		public void Dispose()
		{
			Com.Object(bar).Dispose();
			bar = null;
		}
	}
}
