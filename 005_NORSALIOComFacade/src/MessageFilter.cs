/*
 * Cleans an HTML message body before sending and asks the user to confirm when content will be
 * dropped. FilterMessage processes the body, then runs an HtmlFilter; if the caller reports
 * regular attachments or the filter found local images or embedded objects, a Yes/No warning lists
 * them and its answer becomes FilteringSucceeded, otherwise the flag is set true. The flag is
 * overwritten on each call, so it belongs to the most recent message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.TextUtil;
using NORSALIO.Common;

namespace NORSALIO.ComFacade {
	public class MessageFilter : IMessageFilter {
		private const string IMAGES_AND_ATTACHMENTS_DETECTED_MSG_TEMPLATE =
			@"Standard local file attachments detected.

The message contains {0}.

Standard local file attachments are not supported,
so they will be automatically removed from the distribution.
This may change appearance of the distribution's message.

Do you want to continue sending this distribution?";

		private bool filteringSucceeded = false;

		public bool FilteringSucceeded {
			get { return filteringSucceeded; }
		}

		/// <summary>
		/// Filters a message and checks whether it contains embeded objects or local images
		/// </summary>
		/// <param name="message">Message text</param>
		/// <param name="messageContainedRegularAttachments">Was there any classic Lotus attachments in DCM</param>
		public string FilterMessage(string message, bool messageContainedRegularAttachments) {
			message = MessageBodyProcessor.ProcessHTMLBody(message);
			HtmlFilter filter = new HtmlFilter();
			
			message = filter.Filter(message);
			
			if (messageContainedRegularAttachments || filter.EmbededObjectsDetected || filter.LocalImagesDetected) {
				// Items are added in a fixed order; regular attachments plus local images, for
				// example, give two items joined by Smart.Concatenate into the template.
				IList<string> sentences = new List<string>(3);
				if (messageContainedRegularAttachments) sentences.Add("Lotus file attachments");
				if (filter.LocalImagesDetected) sentences.Add("local images");
				if (filter.EmbededObjectsDetected) sentences.Add("embedded objects");
				
				string objects = Common.StringUtils.Smart.Concatenate(sentences);
				string message2 = string.Format(IMAGES_AND_ATTACHMENTS_DETECTED_MSG_TEMPLATE, objects);
				filteringSucceeded = ShowConfirm(message2, "Warning", MessageBoxIcon.Warning);
			}
			else filteringSucceeded = true;
			
			// Null or empty text is returned unchanged so Trim is never called on null.
			if (Common.CollectionUtils.Is.NullOrEmpty(message)) return message;
			return message.Trim();
		}

		protected virtual bool ShowConfirm(string message, string caption, MessageBoxIcon icon) {
			return Show.Confirm(message, caption, icon) == DialogResult.Yes;
		}
	}
}
