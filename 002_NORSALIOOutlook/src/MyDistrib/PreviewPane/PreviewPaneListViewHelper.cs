/*
 * Converts attachments or recipients into ListViewItem lists for the preview pane. Each item shows
 * a file name or email, with a trailing ";" when the list holds more than one entry. Attachment
 * icons are extracted into the supplied image list, while recipients get a mark icon based on
 * their collected state and the distribution's expiry. Null or empty input returns an empty list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using NORSALIO.Outlook;
using NORSALIO.Common;
using NORSALIO.Common.StringUtils;
using NORSALIO.Outlook.Common;
using NORSALIO.WS;
using NORSALIO.Distribution;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;

#endregion

namespace NORSALIO.Outlook.MyDistrib.PreviewPane {
  public class PreviewPaneListViewHelper {
    private AttachmentIconExtractorFactory iconFactory;

    public PreviewPaneListViewHelper() {
      this.iconFactory = new AttachmentIconExtractorFactory();
    }

    public List<ListViewItem> ViewItems(IList<IAttachment> attachments,
      IImageListAdapter list) {

      if (NORSALIO.Common.CollectionUtils.Is.NullOrEmptyList(attachments))
        return new List<ListViewItem>();
      // Checked only after the empty test, so a null image list passes when there are no
      // attachments.
      Debug.Assert(list != null);
      List<ListViewItem> items = new List<ListViewItem>(attachments.Count);
      foreach (IAttachment attach in attachments) {
        ListViewItem item = new ListViewItem();

        item.Tag = attach;
        // Only the extracted name is shown, and the full Name goes into the tooltip. Two
        // attachments give, for example, "a.doc;" and "b.pdf;", while a single one gives "a.doc".
        item.Text = FilePathUtil.ExtractFileOrFolderName(attach.Name) + 
          (attachments.Count == 1 ? "" : ";");
        item.ImageIndex = GetImageIndex(attach, list);
        item.ToolTipText = attach.Name;
        items.Add(item);
      }
      return items;
    }


    private int GetImageIndex(IAttachment data, IImageListAdapter contentsIL) {
      IIconExtractor iconExtractor = iconFactory.CreateExtractor(data, contentsIL);
      return iconExtractor.ExtractIcon();
    }

    /// <summary>
    /// A collected recipient always gets COLLECTED_RECIPIENT. An uncollected one gets
    /// UNCOLLECTED_RECIPIENT when expirationType is anything but NOT_EXPIRED, and COMMON_RECIPIENT
    /// otherwise.
    /// </summary>
    private RecipientMarkIcons GetIconForRecipient(NORSALIORecipientData rec,
        DistributionExpirationType expirationType) {
      //
      // Order is important
      //
      if (rec.Collected)
        return RecipientMarkIcons.COLLECTED_RECIPIENT;
      else if (!rec.Collected && (expirationType != DistributionExpirationType.NOT_EXPIRED))
        return RecipientMarkIcons.UNCOLLECTED_RECIPIENT;
      else
        return RecipientMarkIcons.COMMON_RECIPIENT;
    }

    public List<ListViewItem> ViewItems(IList<NORSALIORecipientData> recipients,
      DistributionExpirationType expirationType) {

      if (CollectionUtils.Is.NullOrEmptyList(recipients))
        return new List<ListViewItem>();

      List<ListViewItem> items = new List<ListViewItem>(recipients.Count);

      foreach (NORSALIORecipientData rec in recipients) {
        ListViewItem item = new ListViewItem();

        // The enum value is used directly as an image index, so its numeric values must match
        // positions in the list view's image list.
        item.ImageIndex = (int) GetIconForRecipient(rec, expirationType);
        item.Text = rec.Email;
        if (recipients.Count > 1) {
          item.Text += ";"; 
        }
        item.ToolTipText = rec.Collected ?
          "Files Received" : "No Files Received";

        items.Add(item);
      }

      return items;
    }
  }
}
