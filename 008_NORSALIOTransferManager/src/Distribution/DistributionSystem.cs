/*
 * Ties the distribution manager, the queue, the processor and the uploader into one start and stop
 * cycle. Init starts the two singletons and a remotely exposed state monitor, then starts both
 * processors. Shutdown walks every distribution that is still WAITING, PROCESSING or CREATING and
 * asks the listener to delete it: deleted ones are dequeued and marked DELETED, the rest are
 * marked ERROR. Shutdown then clears the monitor's ready flag and stops the rest. The uploader
 * arrives through a setter, not the constructor, so it has to be assigned before Init or Shutdown
 * run, because both call it directly.
 */
namespace NORSALIO.TransferManager.Distribution
{
							using NORSALIO.Distribution;
							using NORSALIO.Distribution.Manager;
							using NORSALIO.Distribution.Processing;
							using NORSALIO.Distribution.Queue;
							using System.Collections.Generic;
							using System;
							using mgr = NORSALIO.Distribution.Manager;
							using NORSALIO.Common.Remoting;

							public class DistributionSystem : IDistributionSystem
									{
												#region fields
												private IDistributionProcessor processor;
												private IDistributionListener listener;
												private IDistributionQueue queue;
												/// <summary>
												/// Assigned only through the Uploader setter, and
												/// Init and Shutdown use it with no null check.
												/// </summary>
												private IDistributionProcessor uploader;
												private IDistributionManager distributionManager;
												#endregion

												#region ctor
												public DistributionSystem(
															IDistributionManager distributionManager,
															IDistributionProcessor distributionProcessor,
															IDistributionListener distributionListener,
															IDistributionQueue queue)
												{
															processor = distributionProcessor;
															listener = distributionListener;
															this.queue = queue;
															this.distributionManager = distributionManager;
												}
												#endregion

												#region properties
												public IDistributionProcessor Uploader
												{
															set { uploader = value; }
												}
												#endregion

												#region IDistributionSystem impl
												public void Init()
												{
															// The singletons and the state monitor come up
															// before either processor starts, and Shutdown takes
															// them down before stopping the processors.
															DistributionManagerSingleton.Startup(distributionManager);
															DistributionQueueSingleton.Startup(queue);
															StateMonitor.Startup();
															processor.Start();
															uploader.Start();
												}

												public void Shutdown()
												{
															// Only distributions that pass FilterActiveDistros
															// are visited; the listener's answer decides whether
															// each one is deleted or left in ERROR.
															foreach (var distr in ActiveDistributions)
															{
																		if (listener.DistributionDeleted(distr))
																		{
																					queue.Dequeue(distr);
																					distr.Status = DistributionStatus.DELETED;
																		}
																		else
																		{
																					distr.Status = DistributionStatus.ERROR;
																		}

															}
															StateMonitor.Shutdown();
															DistributionManagerSingleton.Shutdown();
															uploader.Stop();
															processor.Stop();
												}

												public IList<IDistribution> ActiveDistributions
												{
															get
															{
																		return queue.FindAll(FilterActiveDistros);
															}
												}

												private static bool FilterActiveDistros(IDistribution distro)
												{
															return distro.Status == DistributionStatus.WAITING
																		|| distro.Status == DistributionStatus.PROCESSING
																		|| distro.Status == DistributionStatus.CREATING;
												}
												#endregion

												#region common interface for processors

												/// <summary>
												/// Reports readiness to remote callers under the
												/// service name "State". Because ready is static,
												/// every instance reports the same value, whatever
												/// instance remoting creates.
												/// </summary>
												private class StateMonitor : MarshalByRefObject, IRemoteStateMonitor
												{
															private static bool ready = false;

															public bool Ready()
															{
																		return ready;
															}

															public static void Startup()
															{
																		// The flag is set before registration, so the first
																		// remote call already sees true.
																		ready = true;
																		RemotingHelper.RegisterService<StateMonitor>("State");
															}

															public static void Shutdown()
															{
																		// The registration stays in place, so remote callers
																		// now get false from Ready.
																		ready = false;
															}
												}

												#endregion
									}
}
