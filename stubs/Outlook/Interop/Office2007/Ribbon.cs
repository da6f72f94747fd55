// Stand-in for the Outlook host (the Office 2007 ribbon interfaces): what the add-in's ribbon
// callbacks are given. RibbonUI and RibbonControl below implement them.
namespace Office2007
{
	public interface IRibbonExtensibility
	{
		string GetCustomUI(string RibbonID);
	}

	/// <summary>The ribbon the add-in is given on load (it asks nothing of it).</summary>
	public interface IRibbonUI
	{
	}

	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
		string Tag { get; }
	}

	/// <summary>The ribbon object passed to onLoad.</summary>
	public class RibbonUI : IRibbonUI
	{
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
