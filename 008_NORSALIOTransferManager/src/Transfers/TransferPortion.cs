/*
 * One entry of the rate counter's sliding window: the amount counted in a one-second slot and that
 * slot's time stamp.
 */
using System;

namespace NORSALIO.TransferManager.Transfers
{
    public class TransferPortion
    {
        public long Portion;
        public DateTime Time;

        public TransferPortion(DateTime time, long portion)
        {
            Portion = portion;
            Time = time;
        }
    }
}
