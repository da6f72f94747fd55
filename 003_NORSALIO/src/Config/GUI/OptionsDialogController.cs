/*
 * Drives an options dialog built from pluggable pages, and Show relies on Pages having been set
 * first. Show loads every page from the configuration and the default connection parameters, then
 * opens the dialog modally. Pages report edits through OnOptionsChange, which marks their kind
 * dirty and enables Apply. Ok and Apply both run ApplyChanges for every page kind. Each page
 * validates and saves into one shared ConfigInfo, and ValidateExternal subscribers may then
 * cancel. On success the configuration is committed under ConfigMutex; on failure it is discarded
 * and the errors are shown on the first failing page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config.GUI {
	public class OptionsDialogController : IOptionsChanges, IOptionsDialogController {
		private IWritableConfigurationModel config;
		private ICPRegistry cpRegistry;
		private OptionsDialog dialog;
		private List<IOptionsPage> pages;
		/// <summary>
		/// Used as a set of page kinds, with each kind stored as both key and value.
		/// </summary>
		private Dictionary<OptionsPageKind, OptionsPageKind> dirtyPages = new Dictionary<OptionsPageKind, OptionsPageKind>();

		public OptionsDialogController(IWritableConfigurationModel model, ICPRegistry cpRegistry) {
			config = model;
			this.cpRegistry = cpRegistry;

			dialog = new OptionsDialog();
			dialog.Ok += OnOk;
			dialog.Apply += OnApply;
		}

		private void OnOk() {
			PerformApply(delegate {
				dialog.DialogResult = DialogResult.OK;
				dialog.Close();
			});
		}

		private void OnApply() {
			PerformApply(delegate {
				dialog.ApplyEnabled = false;
			});
		}

		private void PerformApply(NoArgsAction action) {
			// Ok and Apply pass every enum kind, so every page is validated and saved, not only
			// the dirty ones.
			if (ApplyChanges(AllPages)) {
				action();
			} else {
				// On failure the dialog stays open and is brought back to the front so the error
				// can be corrected.
				dialog.Activate();
			}
		}

		public List<OptionsPageKind> DirtyPages {
			get { return new List<OptionsPageKind>(dirtyPages.Keys); }
		}

		public bool ApplyChanges(List<OptionsPageKind> onlyTo) {
			bool success = true;
			List<Pair<Control, string>> allErrors = new List<Pair<Control, string>>();
			IOptionsPage firstErrorPage = null;
			// The second argument is null, so info.Cp is non-null only if a page set it; only then
			// are the registry's connection parameters updated.
			ConfigInfo info = new ConfigInfo(config, null);
			List<OptionsPageKind> successfulValidations = new List<OptionsPageKind>();

			foreach (IOptionsPage page in pages) {
				if (onlyTo.Contains(page.Kind)) {
					if (!page.ValidateAndSaveInfo(info, DirtyPages, allErrors)) {
						success = false;
						// Pages are sorted by Priority, so this keeps the lowest-priority page
						// that failed.
						firstErrorPage = firstErrorPage ?? page;
					}
					else {
						successfulValidations.Add(page.Kind);
					}
				}
			}

			// Short-circuit: external handlers are asked only when every page validated.
			success = success && ExternalValidation();

			if (success) {
				using (new ConfigMutex()) {
					config.ApplyChanges();
					if (info.Cp != null) {
						cpRegistry.UpdateConnectionParameters(ServerKeys.Default, info.Cp);
					}

				    // Only kinds passed in onlyTo are cleared; dirty pages outside that list stay
				    // dirty.
				    successfulValidations.ForEach(kind => Map.Remove(dirtyPages, kind));
				}
			} else {
				// Discards everything the pages saved, including pages that validated, because
				// nothing was committed.
				config.DiscardChanges();
				if (firstErrorPage != null) {
					ShowErrors(allErrors, firstErrorPage);
				}
			}
			return success;
		}

		private bool ExternalValidation() {
			CancelEventArgs args = new CancelEventArgs();
			Fire.Event(validateExternal, args);
			return !args.Cancel;
		}

		private static List<OptionsPageKind> AllPages {
			get {
				Array allPages = Enum.GetValues(typeof(OptionsPageKind));
                List<OptionsPageKind> pages = new List<OptionsPageKind>(allPages.Length);
				foreach (OptionsPageKind kind in allPages) {
					pages.Add(kind);
				}
				return pages;
			}
		}

		private void ShowErrors(List<Pair<Control, string>> allErrors, IOptionsPage firstErrorPage) {
			dialog.SelectTabPage(firstErrorPage.Page);

			MessageCollector collector = new MessageCollector();
			foreach (Pair<Control, string> pair in allErrors) {
				collector.AddMessage(pair.Second);
			}

			if (collector.HasMessages) {
				// Focus goes to the control paired with the first collected error.
				allErrors[0].First.Focus();
				string message = collector.GetResultedMessage("Thru parameters are empty or invalid.\n\n{0}", " - {0}\n");
				NORSALIO.Common.Show.Error(message);
			}
		}

		public IOptionsPage[] Pages {
			set {
				pages = new List<IOptionsPage>(value);
				foreach (IOptionsPage page in pages) {
					dialog.AddOptionsTab(page.Page);
					page.Changes = this;
					page.OptionsChange += OnOptionsChange;
				}
				// Tabs were added in the given order; only validation and apply order follows
				// Priority.
				pages.Sort(ByPriority);
			}
		}

		public void Show(OptionsPageKind startingPage, bool centerOnScreen) {
			// A second Show while the dialog is open only raises it and skips reloading the pages.
			if (dialog.Visible) {
				dialog.BringToFront();
				return;
			}
			
			IOptionsPage startPage = pages.Find(ByKind(startingPage));
			NORSALIOAssert.NotNull(startPage, "StartPage");

			foreach (IOptionsPage page in pages) {
                // Each page gets its own ConfigInfo, holding the current default connection
                // parameters.
                page.LoadInfo(new ConfigInfo(config, cpRegistry.GetDefaultCP()));
			}

			dialog.ApplyEnabled = false;
			dialog.SelectTabPage(startPage.Page);

			if (centerOnScreen) {
				dialog.StartPosition = FormStartPosition.CenterScreen;
			}

			dialog.ShowDialog();
		}
		private event Action<CancelEventArgs> validateExternal;

		public event Action<CancelEventArgs> ValidateExternal {
			add { validateExternal += value; }
			remove { validateExternal -= value; }
		}

		private void OnOptionsChange(IOptionsPage page) {
			Map.Add(dirtyPages, page.Kind, page.Kind);
			dialog.ApplyEnabled = true;
		}

		/// <summary>
		/// Ascending, so lower Priority values come first.
		/// </summary>
		private static int ByPriority(IOptionsPage x, IOptionsPage y) {
			return x.Priority.CompareTo(y.Priority);
		}
		
		private static Predicate<IOptionsPage> ByKind(OptionsPageKind kind) {
			return delegate (IOptionsPage page) {
				return page.Kind.Equals(kind);
			};
		}
	}
}
