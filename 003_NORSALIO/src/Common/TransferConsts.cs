namespace NORSALIO.Common
{
    /// <summary>
    /// Represents constants for transfer manager
    /// </summary>
    public static class TransferConsts {
        /// <summary>
        /// Represents the max size of file to upload/download
        /// </summary>
        public const long MAX_FILE_FIZE = 2097000000L; //well...almost 2gb... :)
    }
}
