// Stand-in for the Outlook host (the Office 2007 ribbon interfaces): what the add-in's ribbon
// callbacks are given. RibbonUI and RibbonControl in Host.cs implement them.
namespace Office2007
{
	public interface IRibbonExtensibility
	{
		string GetCustomUI(string RibbonID);
	}

	public interface IRibbonUI
	{
		void Invalidate();
		void InvalidateControl(string ControlID);
	}

	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
		string Tag { get; }
	}

	/// <summary>The ribbon object passed to onLoad; Invalidate counts the refresh requests.</summary>
	public class RibbonUI : IRibbonUI
	{
		public int Invalidations { get; private set; }
		public System.Collections.Generic.List<string> InvalidatedControls = new System.Collections.Generic.List<string>();

		public void Invalidate() { Invalidations++; }

		public void InvalidateControl(string ControlID) { InvalidatedControls.Add(ControlID); }
	}

	/// <summary>A ribbon control: its id and tag from the ribbon XML, and the window (inspector or explorer) it sits in.</summary>
	public class RibbonControl : IRibbonControl
	{
		public RibbonControl(string id, string tag, object context)
		{
			Id = id;
			Tag = tag;
			Context = context;
		}

		public string Id { get; private set; }
		public object Context { get; private set; }
		public string Tag { get; private set; }
	}
}
