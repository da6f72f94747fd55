/*
 * Opens a URL through the shell's default handler. If that fails with a Win32 error, it logs a
 * warning and tries Internet Explorer. If that also throws, it shows an error dialog with the
 * exception message and the URL.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using log4net;



namespace NORSALIO.Common
{
    public static class OpenBrowser
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(OpenBrowser)); 
        
        public static void AtUrl(string url)
        {
           
           try
           {
              Process.Start(url);
           }
           catch (Win32Exception we)
           {
              log.Warn("Failed to start default browser", we);
              StartIE(url);
           }
        }

       private static void StartIE(string url)
       {
          try
          {
             Process.Start("iexplore.exe", url);
          }
          catch (Exception ex)
          {
             OpenBrowserError result = new OpenBrowserError();
             result.SetErrorDetails(ex.Message);
             result.SetUrl( url );
             result.ShowDialog();
          }
       }
    }
}
