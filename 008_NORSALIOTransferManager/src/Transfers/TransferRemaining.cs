/*
 * Pairs an amount left to transfer with a time span, as used for the download, upload and current
 * distribution entries of the tray status.
 */
using System;

namespace NORSALIO.TransferManager.Transfers
{
    public class TransferRemaining
    {
        public long Size = 0;
        public TimeSpan Time = TimeSpan.Zero;

        public TransferRemaining(long size, TimeSpan time)
        {
            Size = size;
            Time = time;
        }
    }
}
