namespace NORSALIO.TransferManager
{
  
   /// <summary>
   /// Tabs of the Transfer Manager form.
   /// </summary>
   public enum TransferManagerFormTab { DOWNLOAD_TAB, UPLOAD_TAB, ACTIVE_TAB }
}
