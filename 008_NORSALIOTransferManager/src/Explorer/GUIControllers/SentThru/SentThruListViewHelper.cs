/*
 * Builds list view items for the Sent Thru pane from attachments or recipients, and recovers those
 * objects from the items. Each item keeps its source object in Tag. Its text ends in a semicolon
 * when there is more than one entry. Attachments get icons from an icon extractor, and recipients
 * get a mark chosen from their collected and expired flags. ExtractListViewItemsTag reads the tags
 * back out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.WS;
using Properties;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
  public class SentThruListViewHelper
  {
    private static AttachmentIconExtractorFactory iconFactory = new AttachmentIconExtractorFactory();

    private const string GREEN_BALL = "green_ball";

    public static List<ListViewItem> ViewItems(IList<IAttachment> attachments, IImageListAdapter list, bool needOverlayIcons)
    {
      // Null or empty input yields an empty list rather than null.
      if (CollectionUtils.Is.NullOrEmptyList(attachments))
        return new List<ListViewItem>();

      Debug.Assert(list != null);

      var result = new List<ListViewItem>(attachments.Count);

      // With two attachments a and b, the texts become "a;" and "b;", so the last item also ends
      // in a semicolon. A single attachment gets none.
      string delimiter = attachments.Count > 1 ? ";" : "";

      foreach (IAttachment attachment in attachments)
      {
        var item = new ListViewItem();
        item.Tag = attachment;
        item.Text = attachment + delimiter;
        item.ImageIndex = GetImageIndex(attachment, list, needOverlayIcons);
        // The tooltip shows the attachment text without the delimiter.
        item.ToolTipText = attachment.ToString();
        result.Add(item);
      }

      return result;
    }

    private static int GetImageIndex(IAttachment data, IImageListAdapter contentsIL, bool needOverlayIcons)
    {
      IIconExtractor extractor = iconFactory.CreateExtractor(data, contentsIL);
      if (needOverlayIcons)
      {
        // With overlays requested, the extractor is given the GREEN_BALL key and the
        // available-icon resource.
        return extractor.ExtractIcon(GREEN_BALL, Resources.AvailableIcon);
      }
      return extractor.ExtractIcon();
    }

    public static List<ListViewItem> ViewItems(IList<NORSALIORecipientData> recipients, bool expired)
    {
      if (CollectionUtils.Is.NullOrEmptyList(recipients))
        return new List<ListViewItem>();

      List<ListViewItem> result = new List<ListViewItem>(recipients.Count);
      foreach (NORSALIORecipientData recipient in recipients)
      {
        var item = new ListViewItem();
        item.Text = recipient.Email;
        // The enum value is used directly as the image index, so the image list must hold the mark
        // icons at those positions.
        item.ImageIndex = (int)GetIconForRecipient(recipient.Collected, expired);
        if (recipients.Count > 1)
        {
          item.Text = item.Text + ";";
        }
        item.ToolTipText = (recipient.Collected) ? Strings.SENTTHRULISTVIEWHELPER_FILESRECIVED : Strings.SENTTHRULISTVIEWHELPER_NOFILESRECIVED;
        item.Tag = recipient;
        result.Add(item);
      }

      return result;
    }

    public static List<T> ExtractListViewItemsTag<T>(IList<ListViewItem> viewItems) where T : class
    {
      if (CollectionUtils.Is.NullOrEmptyList(viewItems))
      {
        return new List<T>();
      }
      List<T> result = new List<T>(viewItems.Count);
      foreach (ListViewItem viewItem in viewItems)
      {
        // Items whose Tag is not a T are skipped, so the result can be shorter than the input.
        var tag = viewItem.Tag as T;
        if (tag != null)
        {
          result.Add(tag);
        }
      }
      return result;
    }

    private static RecipientMarkIcons GetIconForRecipient(bool collected, bool expired)
    {
      // Collected takes precedence over expired. Collected and expired gives the collected mark,
      // uncollected and expired gives the uncollected mark, and anything else gives the common
      // mark.
      if (collected)
      {
        return RecipientMarkIcons.COLLECTED_RECIPIENT;
      }
      else if (expired)
      {
        return RecipientMarkIcons.UNCOLLECTED_RECIPIENT;
      }
      return RecipientMarkIcons.COMMON_RECIPIENT;
    }
  }
}
