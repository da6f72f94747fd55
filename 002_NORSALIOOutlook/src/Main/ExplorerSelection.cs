/*
 * Holds a summary of an explorer selection: how many items are selected, and whether the first one
 * is a THRU message and a mail item. Its values are set only by the constructor.
 */
namespace NORSALIO.Outlook.Main
{
    public class ExplorerSelection
    {
        int count;
        bool thruItemSelected;
        bool mailItemSelected;

        public ExplorerSelection(int count, bool thruItemSelected, bool mailItemSelected)
        {
            this.count = count;
            this.thruItemSelected = thruItemSelected;
            this.mailItemSelected = mailItemSelected;
        }

        public int Count
        {
            get { return count; }
        }

        public bool THRUItemSelected
        {
            get { return thruItemSelected; }
        }

        public bool MailItemSelected
        {
            get { return mailItemSelected; }
        }
    }
}
