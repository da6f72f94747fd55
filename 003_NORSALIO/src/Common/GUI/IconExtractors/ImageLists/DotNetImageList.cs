/*
 * Adapts a WinForms ImageList to IImageListAdapter, reading and writing images by string key.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NORSALIO.Common.GUI.IconExtractors.ImageLists
{
    public class DotNetImageList : IImageListAdapter, IDisposable
    {

        private ImageList imageList;

        private DotNetImageList(ImageList list)
        {
            imageList = list;
        }

        public static DotNetImageList Adapt(ImageList list)
        {
            return new DotNetImageList(list);
        }

        public int GetImageIndex(string key)
        {
            // A missing key throws an ArgumentException that names the key, instead of returning
            // IndexOfKey's -1.
            if (!imageList.Images.ContainsKey(key))
                throw new ArgumentException("No such key. " + key);
            return imageList.Images.IndexOfKey(key);
        }

        public void AddImage(Icon img, string key)
        {
            // No duplicate check here; BaseIconExtractor calls ContainsImage before adding.
            imageList.Images.Add(key, img);
        }

        public bool ContainsImage(string key)
        {
            return imageList.Images.ContainsKey(key);
        }

        public Size GetImageSize()
        {
            return imageList.ImageSize;
        }

        public Color TransparentColor
        {
            get { return imageList.TransparentColor; }
            set { imageList.TransparentColor = value; }
        }

        public void Dispose()
        {
            // Only drops the reference; the ImageList itself is left to its owner.
            imageList = null;
        }
    }
}
