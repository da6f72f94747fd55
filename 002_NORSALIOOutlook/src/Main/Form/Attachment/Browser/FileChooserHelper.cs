/*
 * Fills a combo box with file-type filters for the file chooser, each a RegExFilesFilter pairing a
 * display label with a regular expression.
 */
using System.Windows.Forms;
using NORSALIO.Common.GUI.BrowserController;

namespace NORSALIO.Outlook.Main.Form.Attachment.Browser
{
    class FileChooserHelper
    {
        public static void AddFilters(ComboBox box)
        {
            // Filters appear in the order added, so All Files, whose pattern .*$ matches any name,
            // comes first.
            AddFilter(box, "All Files (*.*)", @".*$");
            // htm(l?) accepts both .htm and .html, just as jp[e]?g further down accepts both .jpg
            // and .jpeg.
            AddFilter(box, "HTML Files  (*.htm; *.html)", @".*\.htm(l?)$");
            AddFilter(box, "Office Documents (*.doc; *.xl*; *.ppt; *.rtf)",
                      @".*((\.doc)|(\.xl.*)|(\.ppt)|(\.rtf))$");
            AddFilter(box, "Text Files (*.txt)", @".*\.txt$");
            AddFilter(box, "Image Files (*.ai; *.emz; *.cgm; *.cmx; *.cdr; *.eps; *.emf; *.gif; *.igs; *.jpg; *.jpeg; " +
                           "*.pct; *.drw; *.dsf; *.png; *.ps; *.psd; *.tif; *.bmp, *.dib, *.wmf, *.pcx)",
                      @".*((\.ai)|(\.emz)|(\.cgm)|(\.cmx)|(\.cdr)|(\.eps)|(\.emf)|(\.gif)|(\.igs)|(\.jp[e]?g)|(\.pct)|(\.drw)|" +
                      @"(\.dsf)|(\.png)|(\.ps)|(\.psd)|(\.tif)|(\.bmp)|(\.dib)|(\.wmf)|(\.pcx))$");
            AddFilter(box, "XML Documents (*.xml)", @".*\.xml$");
            AddFilter(box, "Archives (*.zip; *.gz; *.tar; *.rar; *.ace)",
                      @".*((\.zip)|(\.gz)|(\.tar)|(\.rar)|(\.ace))$");
        }

        private static void AddFilter(ComboBox cbx, string desc, string regEx)
        {
            cbx.Items.Add(new RegExFilesFilter(desc, regEx));
        }
    }
}
