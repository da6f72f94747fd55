using System;

using NORSALIO.Common;



namespace NORSALIO.Common
{
    /// <summary>
    /// Sets <see cref="IInitializable.IsInitializing"/> to true on construction and false on <see cref="Dispose"/>
    /// </summary>
    public class InitSession : IDisposable
    {
        IInitializable init;

        public InitSession (IInitializable init)
        {
            this.init = init;
            // Meant for a using block, so the flag is cleared even when initialization throws.
            init.IsInitializing = true;
        }
        
        #region IDisposable Members

        public void Dispose ()
        {
            init.IsInitializing = false;
        }

        #endregion
    }
}
