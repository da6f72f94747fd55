/*
 * Computes attachment sizes through a wrapped calculator. Local attachments are handed to a
 * ThreadWorker, while remote ones are visited directly on the caller's thread. Both paths lock on
 * the wrapped calculator, so only one Visit runs inside it at a time. Progress from the inner
 * calculator is passed through the worker's ReportProgress and raised again as this object's
 * ProgressChanged. Stop halts the inner calculator and then waits for the worker.
 */
using System.ComponentModel;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Common.Distribution
{
    public class AsyncAttachmentSizeCalculator : IAttachmentSizeCalculator
    {
        private IAttachmentSizeCalculator calculator;
        private ThreadWorker<LocalAttachment> worker;

        public AsyncAttachmentSizeCalculator(ISynchronizeInvoke invoke, IAttachmentSizeCalculator calculator)
        {
            NORSALIOAssert.NotNull(calculator, "calculator");

            this.calculator = calculator;

            worker = new ThreadWorker<LocalAttachment>(invoke);
            // Runs on the worker with the attachment given to Start. The lock keeps it from
            // overlapping a remote Visit.
            worker.DoWork +=
                att =>
                    {
                        lock (calculator)
                        {
                            calculator.Visit(att);
                        }
                    };
            calculator.ProgressChanged += calculator_ProgressChanged;
            worker.ProgressChanged += localCalcWorker_ProgressChanged;
        }

        public long Size
        {
            get { return calculator.Size; }
        }

        public IServerKey Server
        {
            get { return calculator.Server; }
            set { calculator.Server = value; }
        }

        public void Visit(LocalAttachment att)
        {
            worker.Start(att);
        }

        public void Visit(RemoteAttachment att)
        {
            // Takes the same lock as the worker's handler, so a remote visit waits for any local
            // visit still in progress.
            lock (calculator)
            {
                calculator.Visit(att);
            }
        }

        public void Stop()
        {
            // Tells the inner calculator to stop, then blocks until the worker has finished any
            // Visit it started.
            calculator.Stop();
            worker.WaitForCompletion();
        }

        public event System.EventHandler ProgressChanged;

        public int ProgressNotifyInterval
        {
            get { return calculator.ProgressNotifyInterval; }
            set { calculator.ProgressNotifyInterval = value; }
        }

        private void calculator_ProgressChanged(object sender, System.EventArgs e)
        {
            // The percent value carries no meaning here, because the relay handler below ignores
            // it and raises an empty event.
            worker.ReportProgress(0);
        }

        private void localCalcWorker_ProgressChanged(int percents)
        {
            Fire.Event(ProgressChanged, this, System.EventArgs.Empty);
        }
    }
}
