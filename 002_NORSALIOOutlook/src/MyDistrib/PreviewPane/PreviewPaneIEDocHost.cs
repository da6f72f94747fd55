#region Using directives

using System;

using MsHtmHstInterop;
using System.Runtime.InteropServices;

#endregion

namespace NORSALIO.Outlook.MyDistrib.PreviewPane {
  /// <summary>
  /// Simple implentation of IDocHostUIHandler needed to disable IE context menu
  /// </summary>
  public class PreviewPaneIEDocHost : IDocHostUIHandler {
    /// <summary>
    /// HRESULT S_FALSE. Thrown from TranslateAccelerator so that COM interop returns 1 to MSHTML
    /// instead of S_OK.
    /// </summary>
    private const int S_FALSE = 1;

    /// <summary>
    /// Handlers with an empty body return S_OK to MSHTML. For ShowContextMenu this means the host
    /// claims it showed the menu, so MSHTML shows no context menu of its own.
    /// </summary>
    public PreviewPaneIEDocHost() {
    }

    // Display a shortcut menu.
    public void ShowContextMenu(uint dwID, ref tagPOINT ppt,
      object pcmdtReserved, object pdispReserved) {
    }

    // Enable the host to replace the MSHTML menu and toolbars.
    public void GetHostInfo(ref _DOCHOSTUIINFO pInfo) {
    }

    // Enable the host to replace MSHTML's UI.
    public void ShowUI(uint dwID, IOleInPlaceActiveObject pActiveObject,
      IOleCommandTarget pCommandTarget, IOleInPlaceFrame pFrame,
      IOleInPlaceUIWindow pDoc) {
    }

    // Remove toolbars or menus when MSHTML's inactive.
    public void HideUI() {
    }

    // Respond to status bar or theme change.
    public void UpdateUI() {
    }

    public void EnableModeless(int fEnable) {
    }

    // Called from MSHTML's OnActivate()
    public void OnDocWindowActivate(int fActivate) {
    }

    public void OnFrameWindowActivate(int fActivate) {
    }

    // Provider a host window for the frame.
    public void ResizeBorder(ref tagRECT prcBorder, IOleInPlaceUIWindow pUIWindow,
      int fRameWindow) {
    }

    /// <summary>
    /// S_FALSE tells MSHTML the key was not handled here, so its normal accelerator processing goes
    /// ahead.
    /// </summary>
    public void TranslateAccelerator(ref tagMSG lpmsg, ref Guid pguidCmdGroup,
      uint nCmdID) {
      throw new COMException("", S_FALSE);
    }

    // Used to replace the default registry location (not implemented)
    public void GetOptionKeyPath(out string pchKey, uint dw) {
      // A null key leaves MSHTML on its default registry settings.
      pchKey = null;
    }

    // Provide a custom drop target for the host.
    public void GetDropTarget(IDropTarget pDropTarget,
      out IDropTarget ppDropTarget) {
      ppDropTarget = null;
    }

    // Return external dispatch of the host for extensibility.
    public void GetExternal(out object ppDispatch) {
      // No external object is given, so page scripts get no host object through window.external.
      ppDispatch = null;
    }

    // Replace URL (not implemented)
    public void TranslateUrl(uint dwTranslate, ref ushort pchURLIn, IntPtr ppchURLOut) {
    }

    // Return the host's IDataObject.
    public void FilterDataObject(IDataObject pDO, out IDataObject ppDORet) {
      ppDORet = null;
    }
  }

}
