// Stand-in for the Outlook host (mshtml, SHDocVw / AxSHDocVw, MsHtmHstInterop: Internet
// Explorer's document, browser control and document-host interfaces), with only the members the
// add-in and the Transfer Manager call. The document keeps its HTML in memory.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace mshtml
{
	public interface IHTMLElement
	{
		string innerHTML { get; set; }
		string innerText { get; set; }
	}

	public interface IHTMLTxtRange
	{
		string text { get; set; }
		string htmlText { get; }
	}

	public interface IHTMLSelectionObject
	{
		object createRange();
		void empty();
	}

	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
		IHTMLSelectionObject selection { get; }
		void clear();
		void write(params object[] psarray);
		void close();
	}

	/// <summary>An HTML document in memory: write appends to the open document, close ends it; the body's HTML is what was written.</summary>
	public class HTMLDocumentClass : IHTMLDocument2, MsHtmHstInterop.ICustomDoc
	{
		private readonly Element bodyElement = new Element();
		private readonly StringBuilder pending = new StringBuilder();
		private readonly Selection sel = new Selection();

		public IHTMLElement body { get { return bodyElement; } }
		public IHTMLSelectionObject selection { get { return sel; } }

		/// <summary>The text the user has selected (empty when nothing is).</summary>
		public string SelectedText { get { return sel.Text; } set { sel.Text = value; } }

		public void clear() { pending.Length = 0; bodyElement.innerHTML = ""; }

		public void write(params object[] psarray)
		{
			foreach (object o in psarray) pending.Append(o);
		}

		public void close()
		{
			bodyElement.innerHTML = pending.ToString();
			pending.Length = 0;
		}

		/// <summary>The document here shows no menus or UI that the handler could change.</summary>
		public void SetUIHandler(MsHtmHstInterop.IDocHostUIHandler pUIHandler) { }

		private class Element : IHTMLElement
		{
			public string innerHTML { get; set; } = "";
			public string innerText
			{
				get { return System.Text.RegularExpressions.Regex.Replace(innerHTML ?? "", "<[^>]*>", ""); }
				set { innerHTML = System.Net.WebUtility.HtmlEncode(value ?? ""); }
			}
		}

		private class Selection : IHTMLSelectionObject
		{
			public string Text = "";
			public object createRange() { return new Range(this); }
			public void empty() { Text = ""; }
		}

		private class Range : IHTMLTxtRange
		{
			private readonly Selection owner;
			public Range(Selection owner) { this.owner = owner; }
			public string text { get { return owner.Text; } set { owner.Text = value; } }
			public string htmlText { get { return System.Net.WebUtility.HtmlEncode(owner.Text); } }
		}
	}
}

namespace MsHtmHstInterop
{
	[StructLayout(LayoutKind.Sequential)]
	public struct tagPOINT { public int x; public int y; }

	[StructLayout(LayoutKind.Sequential)]
	public struct tagRECT { public int left; public int top; public int right; public int bottom; }

	[StructLayout(LayoutKind.Sequential)]
	public struct tagMSG
	{
		public IntPtr hwnd; public uint message; public IntPtr wParam; public IntPtr lParam; public uint time; public tagPOINT pt;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _DOCHOSTUIINFO
	{
		public uint cbSize; public uint dwFlags; public uint dwDoubleClick; public IntPtr pchHostCss; public IntPtr pchHostNS;
	}

	public interface IOleInPlaceActiveObject { }
	public interface IOleCommandTarget { }
	public interface IOleInPlaceUIWindow { }
	public interface IOleInPlaceFrame : IOleInPlaceUIWindow { }
	public interface IDropTarget { }
	public interface IDataObject { }

	public interface IDocHostUIHandler
	{
		void ShowContextMenu(uint dwID, ref tagPOINT ppt, object pcmdtReserved, object pdispReserved);
		void GetHostInfo(ref _DOCHOSTUIINFO pInfo);
		void ShowUI(uint dwID, IOleInPlaceActiveObject pActiveObject, IOleCommandTarget pCommandTarget, IOleInPlaceFrame pFrame, IOleInPlaceUIWindow pDoc);
		void HideUI();
		void UpdateUI();
		void EnableModeless(int fEnable);
		void OnDocWindowActivate(int fActivate);
		void OnFrameWindowActivate(int fActivate);
		void ResizeBorder(ref tagRECT prcBorder, IOleInPlaceUIWindow pUIWindow, int fRameWindow);
		void TranslateAccelerator(ref tagMSG lpmsg, ref Guid pguidCmdGroup, uint nCmdID);
		void GetOptionKeyPath(out string pchKey, uint dw);
		void GetDropTarget(IDropTarget pDropTarget, out IDropTarget ppDropTarget);
		void GetExternal(out object ppDispatch);
		void TranslateUrl(uint dwTranslate, ref ushort pchURLIn, IntPtr ppchURLOut);
		void FilterDataObject(IDataObject pDO, out IDataObject ppDORet);
	}

	public interface ICustomDoc
	{
		void SetUIHandler(IDocHostUIHandler pUIHandler);
	}
}

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
		public object pDisp;
		public object uRL;
		public object flags;
		public object targetFrameName;
		public object postData;
		public object headers;
		public bool cancel;

		public DWebBrowserEvents2_BeforeNavigate2Event(object pDisp, object uRL, object flags, object targetFrameName, object postData, object headers, bool cancel)
		{
			this.pDisp = pDisp; this.uRL = uRL; this.flags = flags; this.targetFrameName = targetFrameName;
			this.postData = postData; this.headers = headers; this.cancel = cancel;
		}
	}

	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
		{
			this.pDisp = pDisp; this.uRL = uRL;
		}
	}

	public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);
	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	/// <summary>
	/// The browser control: Navigate asks BeforeNavigate2 first (a handler may cancel), then loads
	/// a new empty document (a local file's text is written into it) and raises NavigateComplete2.
	/// </summary>
	public class AxWebBrowser : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize
	{
		private mshtml.HTMLDocumentClass document;

		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public object Document { get { return document; } }
		/// <summary>The control's saved state the designer sets (kept, not read).</summary>
		public System.Windows.Forms.AxHost.State OcxState { get; set; }

		/// <summary>The designer's initialization brackets (nothing to defer here).</summary>
		public void BeginInit() { }
		public void EndInit() { }

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			var before = new DWebBrowserEvents2_BeforeNavigate2Event(this, URL, Flags, TargetFrameName, PostData, Headers, false);
			if (BeforeNavigate2 != null && document != null)
				BeforeNavigate2(this, before);
			if (before.cancel)
				return;
			document = new mshtml.HTMLDocumentClass();
			if (System.IO.File.Exists(URL))
			{
				document.write(System.IO.File.ReadAllText(URL));
				document.close();
			}
			if (NavigateComplete2 != null)
				NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(this, URL));
		}

		/// <summary>Activation verbs: the control is a plain window here, always active.</summary>
		public void DoVerb(int verb) { }
	}
}

namespace SHDocVw
{
	/// <summary>The interface of the browser's COM object (the add-in reaches it through AxSHDocVw).</summary>
	public interface IWebBrowser2
	{
		object Document { get; }
		string LocationURL { get; }
	}
}
