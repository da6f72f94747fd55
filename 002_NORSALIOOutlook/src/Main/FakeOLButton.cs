namespace NORSALIO.Outlook.Main
{
	/// <summary>
	/// A button that stands in until the real one is found: it keeps its values and shows nothing.
	/// </summary>
	class FakeOLButton : FakePositionedOLButton
	{
		public FakeOLButton() : base(0)
		{
		}
	}
}
