/*
 * Writes a transfer item's status, name, size, progress, processed size, time left and destination
 * into a row's sub-items. Column indexes are relative to the offset held in
 * TransferViewUpdateArgs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	internal class TransferView
	{
        /// <summary>
        /// Column indexes before the offset that TransferViewUpdateArgs.Field adds.
        /// </summary>
        public const int STATUS = 0;
        public const int NAME = 1;
        public const int SIZE = 2;
        public const int PROGRESS = 3;
        public const int PROGRESS_SIZE = 4;
        public const int TIME_LEFT = 5;
        public const int TARGET_PATH = 6;

        public static void Update(TransferViewUpdateArgs args)
        {
            args.View.ToolTipText = args.ToolTip;

            UpdateStatus(args);

            args.Field(NAME).Text = args.Item.Name;
            args.Field(SIZE).Text = SizeUtils.GetSizeWithUnits(args.Item.Size);
            args.Field(PROGRESS).Text = Progress(args.Item);
            args.Field(PROGRESS_SIZE).Text = ProcessedSize(args.Item);
            args.Field(TIME_LEFT).Text = TimeLeft(args.Item, args.RateCounter);
            args.Field(TARGET_PATH).Text = args.Item.DestinationPath;

            args.View.RefreshIcons();
        }

        /// <summary>
        /// Sets the status text, a bold or regular font and the colour from the rule; a status
        /// without a rule throws.
        /// </summary>
        private static void UpdateStatus(TransferViewUpdateArgs args)
        {
            ListViewItem.ListViewSubItem status = args.Field(STATUS);
            StatusDisplayRule rule = args.DisplayRules[args.Item.Status];

            status.Text = rule.Name;
            var font = FontUtils.CreateFont(status.Font, rule.Bold ? FontStyle.Bold : FontStyle.Regular);
            status.Font = font;
            status.ForeColor = rule.Color;
        }

        /// <summary>
        /// Shows '-' unless the item is ACTIVE with a non-zero size; otherwise shows the
        /// percentage, such as '42 %'.
        /// </summary>
        public static string Progress(ITransferItem item)
        {
            if (item.Status != TransferStatus.ACTIVE || item.Size == 0) return "-";
            string progress = Convert.ToString(item.TransferPercentage);
            return String.Format("{0} %", progress);
        }

        public static string ProcessedSize(ITransferItem item)
        {
            if (item.Status != TransferStatus.ACTIVE) return "-";
            return SizeUtils.GetSizeWithUnits(item.ProcessedSize);
        }

        /// <summary>
        /// Uses the shared current rate, not a per-item rate. Example: 3000 bytes left at 1000
        /// bytes/sec gives 3 seconds. Nothing left or a zero rate shows 1 second, while integer
        /// division turns 500 bytes at 1000 bytes/sec into 0 seconds.
        /// </summary>
        public static string TimeLeft(ITransferItem item, ITransferRateCounter rateCounter)
        {
            if (item.Status != TransferStatus.ACTIVE || item.ProcessedSize == 0)
            {
                return "-";
            } 

            long rate = rateCounter.GetTransferRate();
            if (rate == 0) return TimeUtils.FormatTime(new TimeSpan(0, 0, 1));

            long restToTransfer = item.Size - item.ProcessedSize;
            int secondsToEnd = restToTransfer == 0 ? 1 : (int)(restToTransfer / rate);
            return TimeUtils.FormatTime(new TimeSpan(0, 0, secondsToEnd));
        }
    }
}
