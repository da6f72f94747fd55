/*
 * Integer status codes for an item: created, edited or sending.
 */
namespace NORSALIO.Outlook.Main.Form
{
    public class NORSALIOItemStatus
    {
        public static readonly int CREATED = 0;
        public static readonly int EDITED = 1;
        public static readonly int SENDING = 2;
    }
}
