namespace NORSALIO.Utils {
	/// <summary>
	/// Declared in NORSALIO.Utils, not the Controller namespace of its folder.
	/// </summary>
	public enum ShortcutType {
		DB_DESKTOP, DB_QUICK_LAUNCH, TM_DESKTOP, DB_START_MENU
	}
}
