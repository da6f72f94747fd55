namespace NORSALIO.Config
{
	/// <summary>
	/// Wrapper structure for subkey and name of value in registry
	/// </summary>
	public class PropertyKey
	{
		/// <summary>
		/// Subkey part of full registry path
		/// </summary>
		public readonly string subkey;
		/// <summary>
		/// Name of value in registry
		/// </summary>
		public readonly string valueName;
		/// <summary>
		/// When true, StorersUtil reads through GetGlobalParam instead of GetParam; the
		/// constructors without this flag leave it false.
		/// </summary>
		public bool isGlobal = false;

		/// <param name="subkey">Subkey part of full registry path</param>
		/// <param name="valueName">Name of value in registry</param>
		public PropertyKey(string subkey, string valueName, bool isGlobal)
		{
			this.subkey = subkey;
			this.valueName = valueName;
            this.isGlobal = isGlobal;
		}

		/// <param name="subkey">Subkey part of full registry path</param>
		/// <param name="valueName">Name of value in registry</param>
        public PropertyKey(string subkey, string valueName)        
		{
			this.subkey = subkey;
			this.valueName = valueName;
		}
        /// <summary>
        /// An empty subkey makes ConstructFullKey return the root path unchanged.
        /// </summary>
        public PropertyKey(string valueName)
            :this("", valueName)
		{ }

        public PropertyKey()
            : this("", "")
		{ }
	}
}
