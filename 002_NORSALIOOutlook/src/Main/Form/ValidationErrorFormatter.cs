/*
 * Builds the text shown for a RecipientsException, with up to three sections: an empty To field,
 * addresses that are too long, and recipients Outlook did not resolve. Each section starts with
 * firstLevelIndent, lists its items one per line with secondLevelIndent, and ends with a blank
 * line. If no condition holds, the result is an empty string.
 */
using System.Text;
using NORSALIO.Distribution;

namespace NORSALIO.Outlook.Main.Form
{
  public class ValidationErrorFormatter
  {
    public static string FormatRecipientsError(RecipientsException e, string firstLevelIndent, string secondLevelIndent)
    {
      StringBuilder message = new StringBuilder();

      if (e.ToFieldEmpty)
      {
        message.Append(firstLevelIndent).Append("Please enter distribution recipient(s) in the To field.").Append("\n\n");
      }

      if (e.TooLongEmails.Count > 0)
      {
        message.Append(firstLevelIndent).Append("The following email addresses are too long, " +
                                                "please use other addresses for these recipients:\n");
        foreach (string email in e.TooLongEmails)
        {
          string shortEmail = email;
          // Long addresses are cut to keep the message readable: a 100-character address shows its
          // first 70 characters plus "...", and a 70-character address is shown whole.
          if (email.Length > 70)
          {
            shortEmail = email.Substring(0, 70) + "...";
          }
          message.Append(secondLevelIndent).Append(shortEmail).Append("\n");
        }
        message.Append("\n");
      }

      if (e.NotResolvedRecipients.Count > 0)
      {
        message.Append(firstLevelIndent).Append("The following recipients were not recognized by Microsoft Office Outlook:\n");
        foreach (string recipient in e.NotResolvedRecipients)
        {
          message.Append(secondLevelIndent).Append(recipient).Append("\n");
        }
        message.Append("\n");
      }

      return message.ToString();
    }
  }
}
