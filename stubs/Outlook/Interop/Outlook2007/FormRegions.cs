// Stand-in for the Outlook host (the Outlook 2007 form regions and Olk controls): what the
// add-in's form-region callbacks and form code use.
namespace Outlook2007
{
	public enum OlFormRegionMode { olFormRegionRead = 0, olFormRegionCompose = 1, olFormRegionPreview = 2 }

	public enum OlFormRegionSize { olFormRegionTypeSeparate = 0, olFormRegionTypeAdjoining = 1 }

	public enum OlFormRegionIcon
	{
		olFormRegionIconDefault = 1, olFormRegionIconUnread = 2, olFormRegionIconRead = 3,
		olFormRegionIconReplied = 4, olFormRegionIconForwarded = 5, olFormRegionIconUnsent = 6,
		olFormRegionIconSubmitted = 7, olFormRegionIconSigned = 8, olFormRegionIconEncrypted = 9,
		olFormRegionIconWindow = 10, olFormRegionIconPage = 11, olFormRegionIconRecurring = 12
	}

	public interface _FormRegionStartup
	{
		object GetFormRegionStorage(string FormRegionName, object Item, int LCID, OlFormRegionMode FormRegionMode, OlFormRegionSize FormRegionSize);
		void BeforeFormRegionShow(FormRegion FormRegion);
		object GetFormRegionManifest(string FormRegionName, int LCID);
		object GetFormRegionIcon(string FormRegionName, int LCID, OlFormRegionIcon Icon);
	}

	public interface FormRegion
	{
		object Item { get; }
		Microsoft.Office.Interop.Outlook.Inspector Inspector { get; }
		object Form { get; }
		OlFormRegionMode FormRegionMode { get; }
	}

	/// <summary>A form region shown in an inspector; Form is the region's MSForms form.</summary>
	public class FormRegionClass : FormRegion
	{
		public FormRegionClass(Microsoft.Office.Interop.Outlook.Inspector inspector, object form, OlFormRegionMode mode)
		{
			Inspector = inspector;
			Item = inspector.CurrentItem;
			Form = form;
			FormRegionMode = mode;
		}

		public object Item { get; private set; }
		public Microsoft.Office.Interop.Outlook.Inspector Inspector { get; private set; }
		public object Form { get; private set; }
		public OlFormRegionMode FormRegionMode { get; private set; }
	}

	public delegate void OlkCommandButtonEvents_ClickEventHandler();

	/// <summary>Outlook's own text box on a form region.</summary>
	public class OlkTextBox : MSForms.Control
	{
		private string text;
		public string Text { get { return Field == null ? text : System.Convert.ToString(Field.Value); } set { if (Field == null) text = value; else Field.Value = value; } }
		public bool Locked { get; set; }
	}

	/// <summary>Outlook's own button on a form region; PerformClick raises Click as a user's click would.</summary>
	public class OlkCommandButton : MSForms.Control
	{
		public string Caption { get; set; }

		public event OlkCommandButtonEvents_ClickEventHandler Click;

		public void PerformClick()
		{
			if (Enabled && Click != null) Click();
		}
	}
}
