/*
 * Not single bits: Password, 0x03, equals Collected | Modified.
 */
namespace NORSALIO.Outlook.MyDistrib
{
    public enum DistributionIconedProperties
    {
        Collected = 0x01,
        Modified = 0x02,
        Password = 0x03,
        DateExpired = 0x07
    }
}
