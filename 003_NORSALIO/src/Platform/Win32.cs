/*
 * Collects the native Windows declarations the suite calls, with their message numbers, flags and
 * structures, plus small helpers over them. Header notifications are read in steps: NMHdr reads a
 * WM_NOTIFY's NMHDR, IsColumnBeginDrag and IsColumnEndDrag classify its code, and NMHeader with
 * HDItem reach the column item. The private imports are reached only through RemoveWindowStyle and
 * BringWindowOnTop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace NORSALIO.Platform
{
    /// <summary>
    /// user32, comctl32 and oleaut32 declarations, window messages and structures the suite uses.
    /// </summary>
    public static class Win32
    {
        #region Messages and flags
        /// <summary>
        /// WM_NOTIFY carries a pointer to an NMHDR in LParam; NMHdr and NMHeader read it.
        /// </summary>
        public const int WM_NOTIFY = 0x004E;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_ERASEBKGND = 0x0014;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_MOUSELEAVE = 0x02A3;

        public const int EM_SETLIMITTEXT = 0x00C5;

        /// <summary>
        /// List-view messages are offsets from LVM_FIRST, e.g. LVM_GETHEADER is 0x1000 + 31 =
        /// 0x101F. Header messages below are built the same way from HDM_FIRST.
        /// </summary>
        private const int LVM_FIRST = 0x1000;
        public const int LVM_DELETEALLITEMS = LVM_FIRST + 9;
        public const int LVM_SETITEMPOSITION = LVM_FIRST + 15;
        public const int LVM_GETEDITCONTROL = LVM_FIRST + 24;
        public const int LVM_GETHEADER = LVM_FIRST + 31;
        public const int LVM_SETEXTENDEDLISTVIEWSTYLE = LVM_FIRST + 54;

        public const int TVM_GETEDITCONTROL = 0x1100 + 15;

        private const int HDM_FIRST = 0x1200;
        public const int HDM_SETITEMA = HDM_FIRST + 4;
        public const int HDM_HITTEST = HDM_FIRST + 6;
        public const int HDM_GETITEMRECT = HDM_FIRST + 7;

        /// <summary>
        /// Header notification codes count down from -300. The begin and end of a column drag each
        /// have an ANSI and a Unicode code (-306/-326 and -307/-327), and both are kept because
        /// either may arrive.
        /// </summary>
        private const int HDN_FIRST = -300;
        private const int HDN_BEGINTRACKA = HDN_FIRST - 6;
        private const int HDN_ENDTRACKA = HDN_FIRST - 7;
        private const int HDN_BEGINTRACKW = HDN_FIRST - 26;
        private const int HDN_ENDTRACKW = HDN_FIRST - 27;

        /// <summary>
        /// HDI_ bits go into HDITEM.mask; HDF_ values go into HDITEM.fmt and combine, e.g.
        /// HDF_STRING | HDF_IMAGE | HDF_BITMAP_ON_RIGHT = 0x5800. HDF_LEFT is 0.
        /// </summary>
        public const int HDI_FORMAT = 0x0004;
        public const int HDI_IMAGE = 0x0020;
        public const int HDF_LEFT = 0x0000;
        public const int HDF_RIGHT = 0x0001;
        public const int HDF_CENTER = 0x0002;
        public const int HDF_IMAGE = 0x0800;
        public const int HDF_BITMAP_ON_RIGHT = 0x1000;
        public const int HDF_STRING = 0x4000;

        /// <summary>
        /// ShowWindow commands, the caption animation id for DrawAnimatedRects, and the
        /// SystemParametersInfo action that fills an ANIMATIONINFO.
        /// </summary>
        public const int SW_MINIMIZE = 6;
        public const int SW_RESTORE = 9;
        public const int IDANI_CAPTION = 3;
        public const int SPI_GETANIMATION = 0x0048;

        /// <summary>
        /// All bits set, so it needs uint; it fits the uint rgbFg parameter of ImageList_DrawEx.
        /// </summary>
        public const uint CLR_NONE = 0xFFFFFFFF;

        public static class Constants
        {
            public const int WS_HSCROLL = 0x00100000;
        }

        /// <summary>
        /// GWL_STYLE picks the style word for GetWindowLong/SetWindowLong. HWND_TOP (zero) and the
        /// SWP_ flags are what BringWindowOnTop passes to SetWindowPos.
        /// </summary>
        private const int GWL_STYLE = -16;
        private static readonly IntPtr HWND_TOP = IntPtr.Zero;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_SHOWWINDOW = 0x0040;
        #endregion

        #region Structures
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// cbSize must hold the struct's size (8 bytes) before SystemParametersInfo fills it.
        /// iMinAnimate is nonzero when minimize and restore animation is on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ANIMATIONINFO
        {
            public int cbSize;
            public int iMinAnimate;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COLORREF
        {
            public uint value;

            public COLORREF(Color color)
            {
                // Red goes in the low byte and blue in the third: R=0x12, G=0x34, B=0x56 gives
                // 0x00563412. Alpha is dropped.
                value = (uint)(color.R | (color.G << 8) | (color.B << 16));
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        /// <summary>
        /// Starts with an NMHDR, so the LParam of the same WM_NOTIFY reads as either. pitem points
        /// to the HDITEM that HDItem reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHEADER
        {
            public NMHDR hdr;
            public int iItem;
            public int iButton;
            public IntPtr pitem;
        }

        /// <summary>
        /// Field order and sizes match the native HDITEM, which both the ref HDITEM SendMessage
        /// overload and HDItem rely on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HDITEM
        {
            public int mask;
            public int cxy;
            public IntPtr pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public IntPtr lParam;
            public int iImage;
            public int iOrder;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct HDHITTESTINFO
        {
            public Point pt;
            public int flags;
            public int iItem;
        }

        /// <summary>
        /// Only the start of a VARIANT: vt sits at offset 0, and after three reserved 16-bit words
        /// the value sits at offset 8. parray and llVal overlay those same bytes, and vt tells
        /// which of them to read.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct VARIANTARG
        {
            [FieldOffset(0)] public ushort vt;
            [FieldOffset(8)] public IntPtr parray;
            [FieldOffset(8)] public long llVal;
        }
        #endregion

        /// <summary>
        /// Returning false from either callback stops the enumeration. The delegate must stay
        /// referenced until EnumWindows or EnumChildWindows returns.
        /// </summary>
        public delegate bool EnumWindowsProc(int hWnd, int lParam);

        public delegate bool EnumChildProc(IntPtr hwnd, ref RECT lParam);

        #region user32
        /// <summary>
        /// The SendMessage overloads differ only in how wParam, lParam and the result marshal: ints
        /// for plain values, IntPtr for handles and pointers, and ref structures for messages that
        /// fill a Rectangle or an HDITEM.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref Rectangle lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref HDITEM lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ClientToScreen(int hWnd, ref Point point);

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumWindowsProc callback, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(int hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("user32.dll")]
        public static extern IntPtr LoadIcon(IntPtr hInstance, int iconName);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool invert);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);

        [DllImport("user32.dll")]
        public static extern bool DrawAnimatedRects(IntPtr hWnd, int idAni, ref RECT from, ref RECT to);

        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(int action, int param, ref ANIMATIONINFO info, int winIni);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        public static extern bool EnumChildWindows(IntPtr hWndParent, EnumChildProc callback, ref RECT lParam);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
        #endregion

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DrawEx(IntPtr himl, int i, IntPtr hdcDst, int x, int y, int dx, int dy,
            COLORREF rgbBk, uint rgbFg, uint style);

        /// <summary>
        /// Gives a pointer to the elements of a SAFEARRAY, such as the one VARIANTARG.parray points
        /// to, and locks the array.
        /// </summary>
        [DllImport("oleaut32.dll")]
        public static extern int SafeArrayAccessData(IntPtr psa, out IntPtr data);

        /// <summary>
        /// Frees what the variant holds and sets vt to VT_EMPTY.
        /// </summary>
        [DllImport("oleaut32.dll")]
        public static extern int VariantClear(ref VARIANTARG variant);

        #region Helpers
        public static void BringWindowOnTop(IntPtr hWnd)
        {
            // NOMOVE and NOSIZE make the zero position and size ignored, so only the Z order
            // changes and the window is shown.
            SetWindowPos(hWnd, HWND_TOP, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_SHOWWINDOW);
        }

        public static void RemoveWindowStyle(IntPtr hWnd, int style)
        {
            // SetWindowLong runs only if a bit of style is set. For example, current 0x00300000
            // with style 0x00100000 becomes 0x00200000; with no bit set there is no write.
            int current = GetWindowLong(hWnd, GWL_STYLE);
            if ((current & style) != 0)
                SetWindowLong(hWnd, GWL_STYLE, current & ~style);
        }

        public static IntPtr GetHeaderHwnd(ListView list)
        {
            // Uses the IntPtr-returning overload because LVM_GETHEADER answers with the header's
            // window handle.
            return SendMessage(list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// The cursor position a mouse message carries in its LParam.
        /// </summary>
        public static Point GetPoint(Message m)
        {
            int lParam = m.LParam.ToInt32();
            // Each half is cast to short so coordinates left of or above the origin stay negative:
            // lParam 0xFFF60014 gives x = 20, y = -10.
            return new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
        }

        public static NMHDR NMHdr(Message m)
        {
            // GetLParam copies the structure, so changes to the result never reach the sender.
            return (NMHDR)m.GetLParam(typeof(NMHDR));
        }

        public static NMHEADER NMHeader(Message m)
        {
            return (NMHEADER)m.GetLParam(typeof(NMHEADER));
        }

        public static HDITEM HDItem(NMHEADER header)
        {
            // Copies the HDITEM that pitem points to; only the fields named in its mask carry
            // values from the header.
            return (HDITEM)Marshal.PtrToStructure(header.pitem, typeof(HDITEM));
        }

        public static bool IsColumnBeginDrag(NMHDR hdr)
        {
            return hdr.code == HDN_BEGINTRACKA || hdr.code == HDN_BEGINTRACKW;
        }

        public static bool IsColumnEndDrag(NMHDR hdr)
        {
            return hdr.code == HDN_ENDTRACKA || hdr.code == HDN_ENDTRACKW;
        }

        /// <summary>
        /// A managed copy of the icon, so the handle can be destroyed right after.
        /// </summary>
        public static Icon IconFromHandle(IntPtr hIcon)
        {
            // The using disposes the wrapper from FromHandle; the clone is the icon the caller
            // owns.
            using (Icon icon = Icon.FromHandle(hIcon))
            {
                return (Icon)icon.Clone();
            }
        }

        public static Icon GetStandardErrorIcon()
        {
            // SystemIcons hands out shared icons; the caller can dispose the clone without
            // touching them.
            return (Icon)SystemIcons.Error.Clone();
        }

        public static Icon GetStandardExclamationIcon()
        {
            return (Icon)SystemIcons.Exclamation.Clone();
        }

        /// <summary>
        /// The system's text for an HRESULT or Win32 error code.
        /// </summary>
        public static string GetWindowsMessage(int errorCode)
        {
            // Win32Exception(int) looks up the system's message text for the code; nothing is
            // thrown.
            return new Win32Exception(errorCode).Message;
        }
        #endregion
    }
}
