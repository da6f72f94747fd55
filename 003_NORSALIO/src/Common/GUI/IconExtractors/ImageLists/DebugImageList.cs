/*
 * Image-list adapter for inspection. It forwards every call to a DotNetImageList and opens a
 * window listing each stored image with its key and index, rebuilt on every lookup or addition.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.IconExtractors.ImageLists
{
    class ILDebugForm : Form
    {
        ImageList imageList;

        ListView list = new ListView();
        public ILDebugForm(ImageList imageList)
        {
            this.imageList = imageList;
            list.Dock = DockStyle.Fill;
            list.View = View.SmallIcon;
            Controls.Add(list);
            BindImageList.To(list, new ImageList(), null);
            Width = 800;
            Height = 600;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public void Redisplay()
        {
            // Rebuilds from scratch: the shown items and image copies are cleared, then each
            // source key is added with its index appended to the text, so key abc at index 3 shows
            // as "abc 3".
            list.Items.Clear();
            list.SmallImageList.Images.Clear();
            foreach (string img in imageList.Images.Keys) {
                ListViewItem item = new ListViewItem();
                item.Text = img + " " + imageList.Images.IndexOfKey(img);
                item.ImageIndex = imageList.Images.IndexOfKey(img);
                list.SmallImageList.Images.Add(img, imageList.Images[img]);
                list.Items.Add(item);
            }
        }
    }

    class DebugImageList : IImageListAdapter, IDisposable
    {
        private DotNetImageList list;
        private ILDebugForm form;

        public DebugImageList(ImageList list)
        {
            this.list = DotNetImageList.Adapt(list);
            form = new ILDebugForm(list);
            // The window opens as soon as the adapter is created, and Dispose neither closes nor
            // disposes it.
            form.Show();
        }

        public int GetImageIndex(string key)
        {
            // Lookups redisplay before delegating and additions redisplay after, so the window
            // shows a newly added image.
            form.Redisplay();
            return list.GetImageIndex(key);
        }

        public void AddImage(Icon img, string key)
        {
            list.AddImage(img, key);
            form.Redisplay();
        }

        public bool ContainsImage(string key)
        {
            form.Redisplay();
            return list.ContainsImage(key);
        }

        public Size GetImageSize()
        {
            return list.GetImageSize();
        }

        public Color TransparentColor
        {
            get { return list.TransparentColor; }
            set { list.TransparentColor = value; }
        }

        public void Dispose()
        {
            // Disposes only the wrapped adapter, which drops its reference to the ImageList.
            list.Dispose();
        }
    }
}
