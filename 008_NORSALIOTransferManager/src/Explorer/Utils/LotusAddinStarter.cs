/*
 * Supplies AddinStarter's hooks for one add-in: its registry name, the file expected in the
 * installation directory, and a launch that passes "thru.nsf" to the host executable.
 */
using System.Diagnostics;


namespace NORSALIO.TransferManager.Explorer.Utils
{
    public class LotusAddinStarter: AddinStarter    
            {                
                protected override string GetCheckedFileName()
                {
                    return "thru.ntf";
                }

                protected override bool StartAddinProcess(int timeout, string addinFileName)
                {
                    Process.Start(addinFileName, "thru.nsf");
                    return true;
                }

                /// <summary>
                /// Always false, so WaitForAddinToEnd returns false and Start throws instead of
                /// retrying after a first FAILED_TO_START.
                /// </summary>
                protected override bool IsAddinProcessRun()
                {
                    return false;
                }

                protected override string GetAddinRegistryName()
                {
                    return "Notes.Link";
                }

        public LotusAddinStarter( NORSALIO.Common.Remoting.IRemoteObjectLocator locator, string remoteName, NORSALIO.Config.IConfigurationModel config ) :
                base( locator, remoteName, config )
        {
        }
    }

}
