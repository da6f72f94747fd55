/*
 * Converts between .NET Image objects and OLE IPictureDisp pictures, and wraps a native icon
 * handle in an IPictureDisp. It derives from AxHost to reach that class's protected static
 * conversion helpers, and its private constructor keeps it from being created. For an icon, it
 * fills a PICTDESC with the handle and asks OleCreatePictureIndirect for an IDispatch-based
 * picture object.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;



namespace NORSALIO.Common
{
    public class ImageHelper : AxHost
    {
        private ImageHelper() : base(null)
        {
        }

        static public stdole.IPictureDisp GetIPictureDispFromPicture(Image image)
        {
            try
            {
                return (stdole.IPictureDisp) AxHost.GetIPictureDispFromPicture(image);
            }
            catch (System.NotImplementedException)
            {
                // Mono's Windows Forms makes no OLE pictures: the control goes without one.
                return null;
            }
        }
        
        static public Image GetPictureFromIPictureDisp(stdole.IPictureDisp picture)
        {
            return AxHost.GetPictureFromIPictureDisp(picture);
        }

        static public stdole.IPictureDisp GetIPictureDispFromHIcon(System.IntPtr HIcon)
        {
            object oPict = null;

            PICTDESC pictDesc = GetIconDesc(HIcon);

            System.Guid iidIPictureDisp = new System.Guid(IID_IPICTUREDISP);

            // Passing 1 as fPictureOwnsHandle hands the icon handle to the new picture. The
            // returned status is not checked, so the method returns whatever oPict holds
            // afterwards.
            OleCreatePictureIndirect(ref pictDesc, ref iidIPictureDisp, 1, ref oPict);

            return (stdole.IPictureDisp) oPict;
        }

        #region MarshalIcon
        const string IID_IPICTUREDISP = "00020400-0000-0000-C000-000000000046";
        const int PICT_TYPE_ICON = 3;

        private struct PICTDESC
        {
            // for PICT_TYPE_ICON
            public int SizeOfStruct;
            public int PicType;			// 3 -> PICT_TYPE_ICON
            public System.IntPtr HIcon;		// icon
        }

        [DllImport("olepro32.dll")]
        private static extern int OleCreatePictureIndirect(ref PICTDESC pPictDesc, ref System.Guid riid, int fPictureOwnsHandle, [MarshalAs(UnmanagedType.IDispatch)] ref object ppvObj);

        private static PICTDESC GetIconDesc(System.IntPtr HIcon)
        {
            PICTDESC aPictDesc = new PICTDESC();

            // OLE expects this field to hold the marshalled size of the struct.
            aPictDesc.SizeOfStruct = Marshal.SizeOf(typeof(PICTDESC));
            aPictDesc.PicType = PICT_TYPE_ICON;
            aPictDesc.HIcon = HIcon;

            return aPictDesc;
        }
        #endregion
    }
}
