/*
 * Builds Icon objects by drawing into bitmaps. One path draws an icon over another, and another
 * draws a system image-list entry into a bitmap of the requested size. Both finish by turning the
 * bitmap into an HICON, wrapping it with Win32.IconFromHandle and destroying the temporary handle.
 */
using System;
using System.Drawing;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI.IconExtractors
{
    public static class IconExtractorUtil
    {
        private const uint ILD_NORMAL = 0;

        public static Icon OverlayIcons(Icon bottomIcon, Icon topIcon)
        {
            return Overlay(bottomIcon.ToBitmap(), topIcon);
        }


        public static Icon MakeTransparent(Icon icon)
        {
            // Draws the icon onto a new, blank 32-bit ARGB bitmap of its own size.
            return Overlay(new Bitmap(icon.Width, icon.Height), icon);
        }

        /// <summary>
        /// Takes ownership of bottom and disposes it. top is drawn at the origin at its own size,
        /// so any part beyond bottom's bounds is clipped.
        /// </summary>
        private static Icon Overlay(Bitmap bottom, Icon top)
        {
            using (bottom) {
                using (Graphics g = System.Drawing.Graphics.FromImage(bottom)) {
                    g.DrawIcon(top, new Rectangle(0, 0, top.Width, top.Height));
                }
                IntPtr hIcon = bottom.GetHicon();
                Icon icon = Win32.IconFromHandle(hIcon);
                Win32.DestroyIcon(hIcon);
                return icon;
            }
        }

        public static Icon GetSystemIcon(int sysIconIndex, Size size, Color transparentColor)
        {
            IntPtr imageList = NORSALIO.Platform.ShellDll.GetSystemImageList(size);
            return CreateIcon(size, sysIconIndex, imageList, transparentColor);
        }

        private static Icon CreateIcon(Size size, int sysIconIndex, IntPtr imageList, Color transparentColor)
        {
            using (Bitmap bmp = new Bitmap(size.Width, size.Height)) {
                bmp.MakeTransparent();
                using (Graphics g = Graphics.FromImage(bmp)) {
                    // Zero width and height draw the whole image; transparentColor is passed as
                    // the background colour and CLR_NONE as the foreground.
                    Win32.ImageList_DrawEx(
                                            imageList,
                                            sysIconIndex,
                                            g.GetHdc(),
                                            0,
                                            0,
                                            0,
                                            0,
                                            new Win32.COLORREF(transparentColor),
                                            Win32.CLR_NONE,
                                            ILD_NORMAL);
                    // The HDC from GetHdc must be released before the Graphics is disposed and
                    // before GetHicon reads the bitmap.
                    g.ReleaseHdc();
                }
                IntPtr hicon = bmp.GetHicon();
                Icon icon = Win32.IconFromHandle(hicon);
                Win32.DestroyIcon(hicon);
                return icon;
            }
        }

    }
}
