/*
 * Accumulates non-empty messages and later renders them as one string through two format
 * templates: one applied to each message and one wrapping the joined result.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace NORSALIO.Common.Utils 
{
    public class MessageCollector 
    {
        IList<string> messages = new List<string>();

        public void AddMessage(string message) {
            if(message == null) {
                throw new ArgumentNullException("message");
            }

            if(message == String.Empty) {
                throw new ArgumentException("Message cannot be empty", "message");
            }

            messages.Add(message);
        }

        public string GetResultedMessage(string globalTemplate, string singleEntryTemplate) {
            if(globalTemplate == null) {
                throw new ArgumentNullException("globalTemplate");
            }
            if(singleEntryTemplate == null) {
                throw new ArgumentNullException("singleEntryTemplate");
            }

            StringBuilder sb = new StringBuilder();
            foreach(string s in messages) {
                // Each message fills {0} of singleEntryTemplate; example: entry "- {0};" with
                // messages a and b gives "- a;- b;".
                sb.AppendFormat(singleEntryTemplate, s);
            }

            // The joined text fills {0} of globalTemplate, which gets an empty string when there
            // are no messages. Messages stay stored until Clear is called.
            return String.Format(globalTemplate, sb);
        }

        public void Clear() {
            messages.Clear();
        }

        public bool HasMessages
        {
            get { return messages.Count > 0; }
        }
    }
}
