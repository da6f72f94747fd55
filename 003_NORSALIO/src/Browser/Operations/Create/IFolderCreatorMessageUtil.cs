using System.Windows.Forms;

namespace NORSALIO.Browser.Operations.Create
{
    /// <summary>
    /// One method per failure kind. Only ShowAccessDeniedError gets the parent path and new name,
    /// and only ShowUnrecognizedError gets a free-text message.
    /// </summary>
    public interface IFolderCreatorMessageUtil
    {
        /// <summary>
        /// The error) message: folder's name already exist.
        /// </summary>
        void ShowNotUniqueMessage();

        /// <summary>
        /// The error message: illegal character in the folder's name.
        /// </summary>
        void ShowInvalidCharactersMessage();

        /// <summary>
        /// Any unrecognized error. The message.
        /// </summary>
        /// <param name="message"></param>
        void ShowUnrecognizedError(string message);

        /// <summary>
        /// The error message: the folder was created concurrently.
        /// </summary>
        void ShowFolderCreatedConcurrentlyError();

        /// <summary>
        /// The error message: access to the parent folder is denied.
        /// </summary>
        void ShowAccessDeniedError(string pathToParent, string newFolderName);
    }
}
