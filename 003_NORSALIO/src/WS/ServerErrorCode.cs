using NORSALIO.WS.Exceptions.ServerExceptions;

namespace NORSALIO.WS
{

    // * =======================================================================
    // * Module:    ServerErrorCode.cs
    // * Notes:     defines the WebService error constants
    // * =======================================================================

    // When an error message is returned from the Web Service API, it
    // will contain one or more of the codes found in ServerErrorCode. You can
    // lookup these error constants to find the cause of the problem.
    public enum ServerErrorCode
    {
        // errors that the API could not understand
        UNKNOWN_ERROR = -1,
        /// <summary>
        /// Codes at or below zero mean the server error could not be matched to a specific cause.
        /// </summary>
        UNKNOWN_SERVER_ERROR = 0,

        // invalid account or password
        [ExceptionType(typeof(AccessDeniedServerException))]
        ACCESS_DENIED = 1,               // any case of access denied
        /// <summary>
        /// Codes 2 to 5 narrow down the general access-denied code 1.
        /// </summary>
        ACCESS_DENIED_SITE_EXPIRED = 2,  // site is expired
        ACCESS_DENIED_SITE_DISABLED = 3, // site is disabled
        ACCESS_DENIED_USER_DISABLED = 4, // user is disabled
        ACCESS_DENIED_USER_DELETED = 5,  // user is deleted
        /// <summary>
        /// The client IP the session was opened from must match the IP of later calls.
        /// </summary>
        INVALID_CLIENT_IP = 6,           // set IP is different from logged in IP

        // permission error
        OPERATION_DENIED = 21,           // operation requested is denied
        CANNOT_DELETE_FOLDER = 22,
        CANNOT_RENAME_FOLDER = 23,
        /// <summary>
        /// Names "." and ".." are rejected even when every character is allowed.
        /// </summary>
        INVALID_FILE_OR_FOLDER_NAME = 24,    // name has invalid characters, or is "." or ".."
        /// <summary>
        /// Limit is 127 characters, so a 128-character name fails.
        /// </summary>
        FILE_NAME_TOO_LONG = 25,             // file name is over 127 characters
        FOLDER_NAME_TOO_LONG = 26,           // folder name is over 127 characters
        CANNOT_MODIFY_ROLE = 27,         // cannot change super user or altadmin and cuser roles
        CANNOT_MODIFY_ENABLED_STATE = 28,
        CANNOT_DELETE_USER_GROUP = 29,
        CANNOT_RENAME_USER_GROUP = 30,
        PASSWORD_TOO_SHORT = 31,
        INVALID_EMAIL_ADDRESS = 32,

        // non-existent objects
        SESSION_DOES_NOT_EXIST = 101,
        /// <summary>
        /// Values 102 to 111 identify which kind of object was not found.
        /// </summary>
        USER_DOES_NOT_EXISTS = 102,
        FOLDER_DOES_NOT_EXISTS = 103,
        FILE_DOES_NOT_EXISTS = 104,
        SECONDARY_FILE_DOES_NOT_EXISTS = 105,
        COLLECTION_DOES_NOT_EXISTS = 106,
        SITE_DOES_NOT_EXIST = 107,
        USER_GROUP_NOT_EXISTS = 108,
        AGREEMENT_NOT_EXISTS = 109,
        USER_INVITATION_NOT_EXISTS = 109,
        [ExceptionType(typeof(DistributionNotExistsServerException))]
        DISTRIBUTION_NOT_EXISTS = 111,

        // capability error
        [ExceptionType(typeof(ProtectedMessageNotSupportedServerException))]
        PROTECTED_MESSAGE_NOT_SUPPORTED = 112,

        // login error
        PASSWORD_EXPIRED = 121,
        USER_IS_LOCKED_OUT = 122,

        // object already exists
        FOLDER_ALREADY_EXISTS = 1001,
        FILE_ALREADY_EXISTS = 1051,

        CANNOT_CREATE_FOLDER_WITH_SAME_NAME = 1054,

        // deleted objects, found by the client
        FOLDER_DELETED = 2001,
        FILE_DELETED = 2002,
    }
}
