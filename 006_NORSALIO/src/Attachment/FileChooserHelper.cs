/*
 * Fills a combo box with file-type filters. Each filter pairs a display text with a regular
 * expression over the file name and is wrapped in a RegExFilesFilter. The order of the AddFilter
 * calls is the order of the items in the box.
 */
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.BrowserController;

namespace NORSALIO.Attachment {
    class FileChooserHelper {

		/// <summary>
		/// Each pattern is anchored with $, so only the end of the name is tested. For example,
		/// ".*\\.htm(l?)$" matches both "page.htm" and "page.html", but not "page.html.bak".
		/// </summary>
		public static void AddFilters(ComboBox box)  {
		    // ".*$" matches any name, including one without an extension.
		    AddFilter(box, "All Files (*.*)",                                ".*$"); 
			AddFilter(box, "HTML Files  (*.htm; *.html)",                    ".*\\.htm(l?)$");
			AddFilter(box, "Office Documents (*.doc; *.xl*; *.ppt; *.rtf)",  ".*((\\.doc)|(\\.xl.*)|(\\.ppt)|(\\.rtf))$");
			AddFilter(box, "Text Files (*.txt)",                             ".*\\.txt$");
			// The string pieces are joined with + into one alternation. "(\\.jp[e]?g)" covers both
			// .jpg and .jpeg.
			AddFilter(box, "Image Files (*.ai; *.emz; *.cgm; *.cmx; *.cdr; *.eps; *.emf; *.gif; *.igs; *.jpg; *.jpeg; *.pct; *.drw; *.dsf; *.png; *.ps; *.psd; *.tif; *.bmp, *.dib, *.wmf, *.pcx)", 
                                                                             ".*((\\.ai)|(\\.emz)|(\\.cgm)|(\\.cmx)|" +
                                                                             "(\\.cdr)|(\\.eps)|(\\.emf)|(\\.gif)|(\\.igs)|" +
                                                                             "(\\.jp[e]?g)|(\\.pct)|(\\.drw)|(\\.dsf)|(\\.png)|" +
                                                                             "(\\.ps)|(\\.psd)|(\\.tif)|(\\.bmp)|(\\.dib)|(\\.wmf)|" +
                                                                             "(\\.pcx))$");
			AddFilter(box, "XML Documents (*.xml)",                          ".*\\.xml$");
            AddFilter(box, "Archives (*.zip; *.gz; *.tar; *.rar; *.ace)",    ".*((\\.zip)|(\\.gz)|(\\.tar)|(\\.rar)|(\\.ace))$");
		}             

		/// <summary>
		/// Each call adds a new filter object as an item, with no check for duplicates, so calling
		/// AddFilters twice would list every filter twice.
		/// </summary>
		private static void AddFilter(ComboBox cbx, string desc, string regEx) {			              
			cbx.Items.Add(new RegExFilesFilter(desc, regEx));			                       
		}	
    }
}
