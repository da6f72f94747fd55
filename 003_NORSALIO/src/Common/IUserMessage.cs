/*
 * Reports an exception to the user, with an optional description.
 */
using System;

namespace NORSALIO.Common
{
    public interface IUserMessage
    {
        void ShowError(Exception e);
        void ShowError(string description, Exception e);
    }
}
