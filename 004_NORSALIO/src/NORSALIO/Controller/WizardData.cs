/*
 * Holds wizard choices as flags whose getters combine them with other flags: DbQLaunchShortcut,
 * DbDesktopShortcut and DbOpen read true only while InstallNotesClient is set, and GuiMode reads
 * false whenever Uninstall is set. Setters store the raw value, so a flag set while its gate is
 * off reads true again once the gate turns on.
 */
namespace NORSALIO.Controller {
	public class WizardData {
		public WizardData() {
		}

		public bool TMDesktopShortcut {
			get {
				return tmDesktopShortcut;
			} 

			set {
				tmDesktopShortcut	= value;
			}
		}

		public bool DbQLaunchShortcut {
			get {
				return dbQLaunchShortcut && installNotesClient;
			}

			set {
				dbQLaunchShortcut	= value;
			}
		}

		public bool DbDesktopShortcut {
			get {
				return dbDesktopShortcut && installNotesClient;
			}

			set {
				dbDesktopShortcut	= value;
			}
		}
		
		public bool DbOpen {
			get {
				return dbOpen && installNotesClient;
			}

			set {
				dbOpen = value;
			}
		}

		public bool GuiMode {
			get {
				return guiMode && !uninstall;
			}

			set {
				guiMode = value;
			}
		}

		public bool InstallNotesClient {
			get {
				return installNotesClient;
			}

			set {
				installNotesClient = value;
			}
		}
	
		// always true if notes client is selected
		public bool DbStartMenuShortcut {
			get {
				return installNotesClient;
			}
		}

		public bool Uninstall {
			get {
				return uninstall;
			}

			set {
				uninstall = value;
			}
		}

		private bool tmDesktopShortcut	= false;

		private bool dbQLaunchShortcut	= false;
		private bool dbDesktopShortcut	= false;
		private bool dbOpen				= false;

		/// <summary>
		/// By default GUI mode and client install are on, and every shortcut and open flag is off.
		/// </summary>
		private bool guiMode			= true;
		private bool installNotesClient = true;

		private bool uninstall			= false;
	}
}
