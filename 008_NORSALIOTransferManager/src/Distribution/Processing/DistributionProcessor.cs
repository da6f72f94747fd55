using System;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using log4net;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Processing;
using NORSALIO.Distribution.Queue;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	/// <summary>
	/// Hands the distributions of the queue that stand in one status to a task visitor, one per
	/// tick of a GUI-thread timer. A task the visitor fails on is put in the ERROR status. A next
	/// processor, when given, is started and stopped with this one.
	/// </summary>
	public class DistributionProcessor : IDistributionProcessor
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(DistributionProcessor));
		private const int INTERVAL = 1000;

		private readonly IDistributionQueue queue;
		private readonly DistributionStatus status;
		private readonly IDistributionVisitor visitor;
		private readonly IDistributionProcessor next;
		private readonly Timer timer = new Timer();

		public DistributionProcessor(IDistributionQueue queue, DistributionStatus status, IDistributionVisitor visitor)
			: this(queue, status, visitor, null)
		{
		}

		public DistributionProcessor(IDistributionQueue queue, DistributionStatus status, IDistributionVisitor visitor,
			IDistributionProcessor next)
		{
			this.queue = queue;
			this.status = status;
			this.visitor = visitor;
			this.next = next;
			timer.Interval = INTERVAL;
			timer.Tick += OnTick;
		}

		public void Start()
		{
			timer.Start();
			if (next != null) next.Start();
		}

		public void Stop()
		{
			timer.Stop();
			if (next != null) next.Stop();
		}

		private void OnTick(object sender, EventArgs e)
		{
			IDistribution distribution = queue.Peek(status);
			if (distribution == null) return;
			timer.Stop();
			try
			{
				distribution.Accept(visitor);
			}
			catch (Exception ex)
			{
				log.Error("Processing of a " + status + " distribution failed", ex);
				// The error is kept for the ERROR visitor; the status change is raised for the
				// upload manager. A SOAP fault goes on as the ServerError the mail add-in's
				// listener reads.
				distribution.Error = ex is SoapException ? ServerError.FromSoap((SoapException)ex) : ex;
				distribution.Status = DistributionStatus.ERROR;
			}
			finally
			{
				timer.Start();
			}
		}
	}
}
