/*
 * Tracks one processor per Outlook explorer window and which of them is active. StartupComplete
 * handles the explorer already open at startup. A later explorer that arrives before the
 * application is ready is retried through the parametrized timer until Ready succeeds. Each
 * handled explorer gets a processor from the factory, and that processor's Activate and Close
 * events keep the active reference and the processor list current. The first explorer handled
 * raises FirstExplorerCreated, and work is run through the safe-call object's CallAsync.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using log4net;
using NORSALIO.Outlook.Common;
using NORSALIO.Platform;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main
{
	public partial class ExplorersRegistry: IExplorersRegistry, IDisposable
	{
		private Explorers explorers;
		private IExplorerProcessorFactory factory;
		private ISafeCall safe;
		/// <summary>
		/// Holds every processor that has been created and not yet closed; ExplorersOpened is its
		/// count.
		/// </summary>
		private List<IExplorerProcessor> processors = new List<IExplorerProcessor>();

		public ExplorersRegistry(IExplorerProcessorFactory factory, ISafeCall safe)
		{
			this.factory = factory;
			this.safe = safe;

			timer.Tick += OnNewExplorer;
		}

		private bool firstExplorerCreated = false;
		private bool startupHappened = false;
		public event NoArgsAction FirstExplorerCreated;
		public int ExplorersOpened { get { return processors.Count; } }

		public void StartupComplete(Application application)
		{
			// Runs at most once, and not at all if an explorer has already been handled through
			// the timer path.
			if (!(firstExplorerCreated || startupHappened))
			{
				startupHappened = true;
				if (Ready(application))
				{
					Explorer explorer = application.ActiveExplorer();
					if (explorer != null)
							safe.CallAsync(NewExplorerHandler(true), explorer);
				}
			}
		}

		private static bool Ready(Application application)
		{
			// Readiness is tested by reading session.Folders. A COMException there means the
			// session is not usable yet, so false is returned.
			NameSpace session = application.Session;
			using (Com.Object(session))
			try
			{
				using (Com.Object(session.Folders))
				{
					log.Debug("Application ready");
					return true;
				}
			}
			catch (COMException)
			{
				log.Debug("Application not ready");
				return false;
			}
		}

		private void ExplorerCreated()
		{
			if (!firstExplorerCreated)
			{
				log.Debug("First explorer created");
				CollectionUtils.Fire.Event(FirstExplorerCreated);
			}
			else
				log.Debug("Next explorer created");
			firstExplorerCreated = true;
		}


		private IExplorerProcessor active;
		public IExplorerProcessor ActiveExplorer { get { return active; } }

		public bool THRUFolderSelected
		{
			get
			{
				foreach (IExplorerProcessor processor in processors)
					if (processor.THRUFolderSelected) return true;
				return false;
			}
		}

		/// <summary>
		/// Each tick calls OnNewExplorer with the explorer passed to Start, so an explorer that was
		/// not ready is tried again later.
		/// </summary>
		ParametrizedTimer<Explorer> timer = new ParametrizedTimer<Explorer>(1000);
		private void OnNewExplorer(Explorer explorer)
		{
			safe.CallAsync<Explorer>(OnNewExplorerInternal, explorer);
		}

		private void OnNewExplorerInternal(Explorer explorer)
		{
			Application application = explorer.Application;
			using(Com.Object(application))
				if (Ready(application))
				{
					log.Debug("Application ready with new explorer");
					NewExplorerHandler(false)(explorer);
				}
				else
				{
					log.Debug("Application not ready with new explorer");
					timer.Start(explorer);
				}
		}

		private Action<Explorer> NewExplorerHandler(bool firstExplorer)
		{
			return explorer =>
			{
				IExplorerProcessor processor = CreateProcessor(explorer);
				// Only the startup explorer is made active at once; other explorers become active
				// through their Activate event.
				if (firstExplorer) OnExplorerActivate(processor);
				ExplorerCreated();
			};
		}

		private static ILog log = LogManager.GetLogger(typeof (ExplorersRegistry));

		private IExplorerProcessor CreateProcessor(Explorer explorer)
		{
			IExplorerProcessor processor
				= factory.CreateProcessor(explorer);
			processor.Activate += OnExplorerActivate;
			processor.Close += OnExplorerClose;
			processors.Add(processor);
			log.Debug("Explorer processor created");
			return processor;
		}

		private void OnExplorerActivate(IExplorerProcessor processor)
		{
			active = processor;
		}

		/// <summary>
		/// Unsubscribes before disposing so the registry no longer refers to the closed processor,
		/// and clears active if it was that processor.
		/// </summary>
		private void OnExplorerClose(IExplorerProcessor processor)
		{
			processor.Activate -= OnExplorerActivate;
			processor.Close -= OnExplorerClose;
			processors.Remove(processor);
			if (active == processor) active = null;
			processor.Dispose();
		}
	}
}
