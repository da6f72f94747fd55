// Stand-in for the Outlook host: the ActiveX calendar button (JalriTor's control) on the THRU
// compose form. It keeps its properties in memory; PerformClick raises Click as a user's click.
using JalriTor;
using stdole;

namespace OutlookHost
{
	public class CalendarButton : MSForms.Control, PelteRex
	{
		private bool enabled = true;
		private string caption = "";
		private enStyle style = enStyle.Standard;
		private enBorderStyle borderStyle;
		private enArrow arrow;
		private enShowFocus showFocus;
		private enAlignment alignment;
		private enVAlignment verticalAlignment;
		private enPressStyle pressStyle;
		private StdPicture picture, pictureDown, pictureDisabled, pictureOn;
		private StdFont font;
		private uint borderColor, foreColorOnFocus, foreColorOnMouse, backColorOnMouse, foreColor, backColor;
		private bool dontMoveContents;

		public event __PelteRex_ClickEventHandler Click;

		/// <summary>host: the user clicks the button.</summary>
		public void PerformClick()
		{
			if (enabled && Click != null) Click();
		}

		// The properties the add-in sets by name.
		public string Caption { get { return caption; } set { caption = value; } }
		public object Picture { get; set; }
		public enStyle Style { get { return style; } set { style = value; } }

		bool _PelteRex.get_Enabled() { return enabled; }
		void _PelteRex.set_Enabled(ref bool p0) { enabled = p0; Enabled = p0; }
		string _PelteRex.get_Caption() { return caption; }
		void _PelteRex.set_Caption(ref string p0) { caption = p0; }
		enStyle _PelteRex.get_Style() { return style; }
		void _PelteRex.set_Style(ref enStyle p0) { style = p0; }
		StdPicture _PelteRex.get_Picture() { return picture; }
		void _PelteRex.set_Picture(ref StdPicture p0) { picture = p0; }
		public enBorderStyle get_BorderStyle() { return borderStyle; }
		public void set_BorderStyle(ref enBorderStyle p0) { borderStyle = p0; }
		public StdPicture get_PictureDown() { return pictureDown; }
		public void set_PictureDown(ref StdPicture p0) { pictureDown = p0; }
		public StdPicture get_PictureDisabled() { return pictureDisabled; }
		public void set_PictureDisabled(ref StdPicture p0) { pictureDisabled = p0; }
		public enArrow get_Arrow() { return arrow; }
		public void set_Arrow(ref enArrow p0) { arrow = p0; }
		public uint get_BorderColor() { return borderColor; }
		public void set_BorderColor(ref uint p0) { borderColor = p0; }
		public uint get_ForeColorOnFocus() { return foreColorOnFocus; }
		public void set_ForeColorOnFocus(ref uint p0) { foreColorOnFocus = p0; }
		public uint get_ForeColorOnMouse() { return foreColorOnMouse; }
		public void set_ForeColorOnMouse(ref uint p0) { foreColorOnMouse = p0; }
		public uint get_BackColorOnMouse() { return backColorOnMouse; }
		public void set_BackColorOnMouse(ref uint p0) { backColorOnMouse = p0; }
		public enShowFocus get_ShowFocus() { return showFocus; }
		public void set_ShowFocus(ref enShowFocus p0) { showFocus = p0; }
		public enAlignment get_Alignment() { return alignment; }
		public void set_Alignment(ref enAlignment p0) { alignment = p0; }
		public enVAlignment get_VerticalAlignment() { return verticalAlignment; }
		public void set_VerticalAlignment(ref enVAlignment p0) { verticalAlignment = p0; }
		public enPressStyle get_PressStyle() { return pressStyle; }
		public void set_PressStyle(ref enPressStyle p0) { pressStyle = p0; }
		public StdFont get_Font() { return font; }
		public void set_Font(ref StdFont p0) { font = p0; }
		public uint get_ForeColor() { return foreColor; }
		public void set_ForeColor(ref uint p0) { foreColor = p0; }
		public uint get_BackColor() { return backColor; }
		public void set_BackColor(ref uint p0) { backColor = p0; }
		public void About() { }
		public StdPicture get_PictureOn() { return pictureOn; }
		public void set_PictureOn(ref StdPicture p0) { pictureOn = p0; }
		public bool get_DontMoveContents() { return dontMoveContents; }
		public void set_DontMoveContents(ref bool p0) { dontMoveContents = p0; }
	}
}
